// Replacement for DOTween's shortcut extensions (DOTween is not served): the three the game calls.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// DOTween's DOAnchorPos also takes an optional snapping flag. This one has none, so calls
        /// that pass it do not build.
        /// </summary>
        public static Tween DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            Vector2 start = target.anchoredPosition;
            return new Tween(target, duration, t => target.anchoredPosition = new Vector2(start.x + (endValue.x - start.x) * t, start.y + (endValue.y - start.y) * t));
        }

        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 start = target.localScale;
            return new Tween(target, duration, t => target.localScale = start + (Vector3.one * endValue - start) * t);
        }

        public static Tween DOFade(this Image target, float endValue, float duration)
        {
            float start = target.color.a;
            return new Tween(target, duration, t => target.color = new Color(target.color.r, target.color.g, target.color.b, start + (endValue - start) * t));
        }
    }
}
