// Stand-in for DOTween's shortcut and chaining extensions (DG.Tweening) that the game calls.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored here and below; DOTween rounds tweened values to whole numbers when
        /// it is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Create(target, () => target.position, v => target.position = v, endValue, duration, DOTween.Lerp);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Create(target, () => target.position.y, v =>
            {
                var pos = target.position;
                pos.y = v;
                target.position = pos;
            }, endValue, duration, DOTween.Lerp);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Create(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, DOTween.Lerp);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Create(target, () => target.localScale, v => target.localScale = v, endValue, duration, DOTween.Lerp);
        }

        /// <summary>
        /// mode is ignored here and in DOLocalRotate, so angles always take the shorter way;
        /// DOTween's FastBeyond360 can turn past 360 degrees.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return DOTween.Create(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, DOTween.LerpAngles);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return DOTween.Create(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, DOTween.LerpAngles);
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }

        public static int DOPause(this Component target)
        {
            return DOTween.Pause(target);
        }

        /// <summary>
        /// withCallbacks is ignored and onComplete always runs, as DOTween applies the flag only to
        /// Sequences.
        /// </summary>
        public static int DOComplete(this Component target, bool withCallbacks = false)
        {
            return DOTween.Complete(target);
        }
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return DOTween.Create(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration, DOTween.Lerp);
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Create(target, () => target.anchoredPosition.y, v =>
            {
                var pos = target.anchoredPosition;
                pos.y = v;
                target.anchoredPosition = pos;
            }, endValue, duration, DOTween.Lerp);
        }

        // A plain back-and-forth shake that fades out and ends where it started.
        public static Tweener DOShakeAnchorPos(this RectTransform target, float duration, Vector2 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            // randomness is ignored and the shake stays along strength, while DOTween shakes in
            // random directions.
            return DOTween.Create(target, () => target.anchoredPosition, v => target.anchoredPosition = v, Vector2.zero, duration, (from, end, p) =>
            {
                float s = (float)Math.Sin(p * vibrato * Math.PI) * (fadeOut ? 1f - p : 1f);
                return new Vector2(from.x + strength.x * s, from.y + strength.y * s);
            });
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.Create(target, () => target.alpha, v => target.alpha = v, endValue, duration, DOTween.Lerp);
        }

        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            return DOTween.Create(target, () => target.color, v => target.color = v, endValue, duration, DOTween.Lerp);
        }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            t.isPlaying = true;
            return t;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            t.target = target;
            return t;
        }
    }
}
