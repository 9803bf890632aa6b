// Stand-ins for outside libraries: TextMeshPro's TMPro.TextMeshPro, DOTween's DOMove with SetEase and
// OnComplete, and TopDownEngine's Health (OnHit and one damage call).
using System;
using System.Collections;
using UnityEngine;

namespace TMPro
{
    public class TextMeshPro : Component
    {
        string shown;

        public string text
        {
            get => shown;
            set
            {
                shown = value;
                Engine.Print($"popup: {gameObject.name} shows {value}");
            }
        }
    }
}

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutQuad
    }

    public delegate void TweenCallback();

    public class Tweener
    {
        /// <summary>
        /// Starts at Linear here; DOTween's default ease is OutQuad.
        /// </summary>
        internal Ease ease = Ease.Linear;
        internal TweenCallback onComplete;

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// Moves the transform to the target over the duration, frame by frame, then calls OnComplete.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            var tweener = new Tweener();
            Engine.Run(target.gameObject, Move(target, endValue, duration, tweener));
            return tweener;
        }

        static IEnumerator Move(Transform target, Vector3 endValue, float duration, Tweener tweener)
        {
            Vector3 start = target.position;
            float begin = Time.time;
            float t = 0;
            while (t < 1)
            {
                yield return null;
                t = Math.Min(1, (Time.time - begin) / duration);
                float eased = tweener.ease == Ease.OutQuad ? t * (2 - t) : t;
                target.position = start + (endValue - start) * eased;
            }
            tweener.onComplete?.Invoke();
        }
    }
}

namespace MoreMountains.TopDownEngine
{
    public class Health : Component
    {
        public float CurrentHealth = 100;
        public Action OnHit;

        public void Damage(float damage)
        {
            CurrentHealth -= damage;
            Engine.Print($"health: {gameObject.name} takes {damage}, {CurrentHealth} left");
            OnHit?.Invoke();
        }
    }
}
