// Stand-in for DOTween (DG.Tweening): the tweens the scripts call, moved by the host's frame step.
// A tween runs its value from where it starts to its end over its duration (linearly), calls
// OnComplete once, and stops when its target is destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Tweens are kept in one list that DOTween.Step advances each frame with the scaled and
    /// unscaled frame times; a tween leaves the list once it finishes or its target is gone, and
    /// KillAll drops all of them at once.
    /// </summary>
    public delegate void TweenCallback();

    public enum Ease { Linear }

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal bool unscaled;
        internal Action<float> apply;
        TweenCallback onComplete;

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>
        /// true runs the tween on unscaled time, whatever Time.timeScale is.
        /// </summary>
        public Tween SetUpdate(bool isIndependentUpdate)
        {
            unscaled = isIndependentUpdate;
            return this;
        }

        /// <summary>
        /// The ease is ignored in this stub, so every tween stays linear, unlike DOTween, whose
        /// default ease is OutQuad and whose SetEase changes the curve.
        /// </summary>
        public Tween SetEase(Ease ease)
        {
            return this;
        }

        internal bool Advance(float scaled, float unscaledTime)
        {
            if (!target) return true;
            elapsed += unscaled ? unscaledTime : scaled;
            float k = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
            apply(k);
            if (k < 1) return false;
            if (onComplete != null) Host.Safely(() => onComplete());
            return true;
        }
    }

    public static class DOTween
    {
        static List<Tween> tweens = new List<Tween>();

        internal static Tween Add(UnityEngine.Object target, float duration, Action<float> apply)
        {
            Tween t = new Tween { target = target, duration = duration, apply = apply };
            tweens.Add(t);
            return t;
        }

        internal static void Step(float scaled, float unscaled)
        {
            foreach (Tween t in tweens.ToArray())
                if (t.Advance(scaled, unscaled)) tweens.Remove(t);
        }

        internal static void KillAll()
        {
            tweens.Clear();
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMove(this Transform t, Vector3 end, float duration)
        {
            Vector3 start = t.position;
            return DOTween.Add(t, duration, k => t.position = Vector3.Lerp(start, end, k));
        }

        public static Tween DOMoveX(this Transform t, float end, float duration)
        {
            float start = t.position.x;
            return DOTween.Add(t, duration, k => t.position = new Vector3(Mathf.Lerp(start, end, k), t.position.y, t.position.z));
        }

        public static Tween DOLocalMoveX(this Transform t, float end, float duration)
        {
            float start = t.localPosition.x;
            return DOTween.Add(t, duration, k => t.localPosition.x = Mathf.Lerp(start, end, k));
        }

        public static Tween DOLocalMoveY(this Transform t, float end, float duration)
        {
            float start = t.localPosition.y;
            return DOTween.Add(t, duration, k => t.localPosition.y = Mathf.Lerp(start, end, k));
        }

        public static Tween DOScale(this Transform t, float end, float duration)
        {
            return t.DOScale(new Vector3(end, end, end), duration);
        }

        public static Tween DOScale(this Transform t, Vector3 end, float duration)
        {
            Vector3 start = t.localScale;
            return DOTween.Add(t, duration, k => t.localScale = Vector3.Lerp(start, end, k));
        }

        public static Tween DORotate(this Transform t, Vector3 endEuler, float duration)
        {
            Quaternion start = t.rotation, end = Quaternion.Euler(endEuler);
            return DOTween.Add(t, duration, k => t.rotation = new Quaternion(Mathf.Lerp(start.x, end.x, k), Mathf.Lerp(start.y, end.y, k), Mathf.Lerp(start.z, end.z, k), Mathf.Lerp(start.w, end.w, k)));
        }

        public static Tween DOColor(this Image image, Color end, float duration)
        {
            Color start = image.color;
            return DOTween.Add(image, duration, k => image.color = Color.Lerp(start, end, k));
        }

        public static Tween DOFade(this Image image, float end, float duration)
        {
            float start = image.color.a;
            return DOTween.Add(image, duration, k => image.color.a = Mathf.Lerp(start, end, k));
        }

        public static Tween DOFillAmount(this Image image, float end, float duration)
        {
            float start = image.fillAmount;
            return DOTween.Add(image, duration, k => image.fillAmount = Mathf.Lerp(start, end, k));
        }
    }
}
