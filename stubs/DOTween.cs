// Stand-in for DOTween (DG.Tweening): To, SetUpdate and OnComplete, run by the host's frame loop
// on game time, or on real time once SetUpdate(true) is asked. Values move linearly.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
    public delegate void TweenCallback();

    public class Tweener
    {
        private readonly Action<float> apply;
        private readonly float duration;
        private float elapsed;
        private bool unscaled;
        private TweenCallback onComplete;

        internal Tweener(Action<float> apply, float duration)
        {
            this.apply = apply;
            this.duration = duration;
            Host.tweens.Add(this);
        }

        public Tweener SetUpdate(bool isIndependentUpdate)
        {
            unscaled = isIndependentUpdate;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        internal void Update()
        {
            elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            apply(Mathf.Clamp01(elapsed / duration));
            if (elapsed < duration) return;
            Host.tweens.Remove(this);
            onComplete?.Invoke();
        }
    }

    public static class DOTween
    {
        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            Vector3 from = getter();
            return new Tweener(t => setter(Vector3.Lerp(from, endValue, t)), duration);
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float from = getter();
            return new Tweener(t => setter(Mathf.Lerp(from, endValue, t)), duration);
        }
    }
}
