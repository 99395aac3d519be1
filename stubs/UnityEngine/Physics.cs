// Stand-in for Unity (UnityEngine physics), plain: unrotated boxes, gravity that lands a body on the
// top of solid boxes, and trigger messages between a body's colliders and any other collider.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal Vector3 Min { get { return WorldCenter - HalfSize; } }
        internal Vector3 Max { get { return WorldCenter + HalfSize; } }

        Vector3 WorldCenter { get { return transform.position + Vector3.Scale(transform.lossyScale, center); } }

        Vector3 HalfSize
        {
            get
            {
                Vector3 scaled = Vector3.Scale(transform.lossyScale, size);
                return new Vector3(Math.Abs(scaled.x), Math.Abs(scaled.y), Math.Abs(scaled.z)) * 0.5f;
            }
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        [NonSerialized] internal float fallSpeed;
    }

    static class Physics
    {
        const float Gravity = 9.81f, LandingTolerance = 0.25f;
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        internal static void Clear()
        {
            touching.Clear();
        }

        static bool Overlap(BoxCollider a, BoxCollider b, bool withHeight)
        {
            Vector3 aMin = a.Min, aMax = a.Max, bMin = b.Min, bMax = b.Max;
            return aMin.x < bMax.x && aMax.x > bMin.x && aMin.z < bMax.z && aMax.z > bMin.z
                && (!withHeight || (aMin.y < bMax.y && aMax.y > bMin.y));
        }

        internal static void Step(float deltaTime)
        {
            List<BoxCollider> colliders = new List<BoxCollider>();
            List<Rigidbody> bodies = new List<Rigidbody>();
            foreach (GameObject go in Host.objects.ToArray())
            {
                if (!go || !go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is BoxCollider box && box.enabled) colliders.Add(box);
                    if (c is Rigidbody body) bodies.Add(body);
                }
            }

            foreach (Rigidbody body in bodies)
            {
                if (!body.useGravity || body.isKinematic)
                {
                    body.fallSpeed = 0;
                    continue;
                }
                body.fallSpeed += Gravity * deltaTime;
                Vector3 p = body.transform.position;
                p.y -= body.fallSpeed * deltaTime;
                body.transform.position = p;
                BoxCollider own = body.GetComponent<BoxCollider>();
                if (own == null || !own.enabled || own.isTrigger) continue;
                foreach (BoxCollider ground in colliders)
                {
                    if (ground.isTrigger || ground.GetComponentInParent<Rigidbody>() == body || !Overlap(own, ground, false)) continue;
                    float top = ground.Max.y, bottom = own.Min.y;
                    if (bottom < top && bottom >= top - LandingTolerance - body.fallSpeed * deltaTime)
                    {
                        p.y += top - bottom;
                        body.transform.position = p;
                        body.fallSpeed = 0;
                    }
                }
            }

            HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
            List<(BoxCollider, BoxCollider)> pairs = new List<(BoxCollider, BoxCollider)>();
            foreach (BoxCollider mover in colliders)
            {
                Rigidbody body = mover.GetComponentInParent<Rigidbody>();
                if (body == null) continue;
                foreach (BoxCollider other in colliders)
                {
                    if (other == mover || (!mover.isTrigger && !other.isTrigger) || other.GetComponentInParent<Rigidbody>() == body) continue;
                    if (now.Contains((other, mover)) || !Overlap(mover, other, true)) continue;
                    now.Add((mover, other));
                    pairs.Add((mover, other));
                }
            }
            foreach ((BoxCollider a, BoxCollider b) in pairs)
            {
                string message = touching.Contains((a, b)) || touching.Contains((b, a)) ? "OnTriggerStay" : "OnTriggerEnter";
                Host.SendAll(a.gameObject, message, b);
                Host.SendAll(b.gameObject, message, a);
            }
            touching = now;
        }
    }
}
