// Stand-in for Unity (UnityEngine.Transform): position, scale and parent; rotation is kept as data
// and turns nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Vector3 lossyScale
        {
            get { return parentTransform ? Vector3.Scale(parentTransform.lossyScale, localScale) : localScale; }
        }

        public Vector3 position
        {
            get { return parentTransform ? parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition) : localPosition; }
            set
            {
                if (!parentTransform)
                {
                    localPosition = value;
                    return;
                }
                Vector3 offset = value - parentTransform.position, scale = parentTransform.lossyScale;
                localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
            }
        }

        /// <summary>
        /// Setting the parent keeps the world position.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = world;
                Host.Refresh(gameObject);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetSiblingIndex(int index)
        {
            parentTransform.children.Remove(this);
            parentTransform.children.Insert(index, this);
        }

        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            rotation = rotation * Quaternion.Euler(axis * angle);
        }
    }
}
