// Replacement for DG.Tweening.Tween (DOTween is not served): takes its target from where it is to the end value over
// its duration as EngineLoop's frames run, then calls OnComplete. Easing is linear.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public class Tween
    {
        private static readonly List<Tween> s_tweens = new List<Tween>();
        private readonly UnityEngine.Object m_target;
        private readonly Action<float> m_apply;
        private readonly float m_duration;
        private float m_elapsed;
        private TweenCallback m_onComplete;

        internal Tween(UnityEngine.Object target, float duration, Action<float> apply)
        {
            m_target = target;
            m_duration = duration;
            m_apply = apply;
            s_tweens.Add(this);
        }

        /// <summary>
        /// DOTween applies the given ease, and OutQuad when none is set. Here the argument is
        /// dropped.
        /// </summary>
        public Tween SetEase(Ease ease)
        {
            return this;
        }

        public Tween OnComplete(TweenCallback action)
        {
            m_onComplete = action;
            return this;
        }

        internal static void Tick(float step)
        {
            foreach (Tween tween in s_tweens.ToArray())
            {
                if (!tween.m_target)
                {
                    s_tweens.Remove(tween);
                    continue;
                }
                tween.m_elapsed += step;
                float t = tween.m_duration <= 0 ? 1 : Math.Min(1, tween.m_elapsed / tween.m_duration);
                tween.m_apply(t);
                if (t >= 1 && s_tweens.Remove(tween) && tween.m_onComplete != null)
                {
                    tween.m_onComplete();
                }
            }
        }

        internal static void KillAll()
        {
            s_tweens.Clear();
        }
    }
}
