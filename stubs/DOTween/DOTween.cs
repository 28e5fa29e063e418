// Stand-in for DOTween (DG.Tweening): tweens stepped by Time.deltaTime on the engine's frames,
// with DOTween's default OutQuad ease. Completing a tween runs onComplete; killing it does not.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    // The hidden object whose Update steps every live tween, as DOTween's own component does.
    internal class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Step(Time.deltaTime);
        }
    }
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum RotateMode
    {
        Fast,
        FastBeyond360,
        WorldAxisAdd,
        LocalAxisAdd,
    }

    public abstract class Tween
    {
        public object target;
        public TweenCallback onComplete;

        internal float delay;
        internal float duration;
        internal float elapsed;
        internal bool isPlaying = true;
        internal bool isActive = true;
        // Reads the start value when the tween starts (after its delay) and returns the setter
        // for an eased progress from 0 to 1.
        internal Func<Action<float>> startup;
        private Action<float> _apply;

        internal void Step(float deltaTime)
        {
            if (!isPlaying)
                return;
            elapsed += deltaTime;
            if (elapsed >= delay)
                Goto(duration > 0 ? Math.Min(1f, (elapsed - delay) / duration) : 1f);
        }

        internal void Goto(float progress)
        {
            if (_apply == null)
                _apply = startup();
            _apply(progress * (2f - progress));
            if (progress >= 1f)
            {
                DOTween.Remove(this);
                onComplete?.Invoke();
            }
        }
    }

    public class Tweener : Tween
    {
    }

    public class DOTween
    {
        private static readonly List<Tween> _tweens = new List<Tween>();
        private static DOTweenComponent _component;

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Create(null, getter, setter, endValue, duration, Lerp);
        }

        /// <summary>
        /// Only targets match here; DOTween's Kill also matches tweens whose id equals targetOrId.
        /// </summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            return ForEach(targetOrId, t => End(t, complete));
        }

        public static int KillAll(bool complete = false)
        {
            return ForEach(null, t => End(t, complete), true);
        }

        internal static int Pause(object target)
        {
            return ForEach(target, t => t.isPlaying = false);
        }

        internal static int Complete(object target)
        {
            return ForEach(target, t => t.Goto(1f));
        }

        internal static Tweener Create<T>(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            if (_component == null)
            {
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                _component = go.AddComponent<DOTweenComponent>();
            }
            var tween = new Tweener();
            tween.target = target;
            tween.duration = duration;
            tween.startup = () =>
            {
                var from = getter();
                return p => setter(lerp(from, endValue, p));
            };
            _tweens.Add(tween);
            return tween;
        }

        internal static void Step(float deltaTime)
        {
            foreach (var tween in _tweens.ToArray())
            {
                if (!tween.isActive)
                    continue;
                try
                {
                    // A tween whose target was destroyed stops silently.
                    if (tween.target is UnityEngine.Object obj && obj == null)
                        Remove(tween);
                    else
                        tween.Step(deltaTime);
                }
                catch (Exception e)
                {
                    Remove(tween);
                    Debug.LogError(e);
                }
            }
        }

        internal static void Remove(Tween tween)
        {
            tween.isActive = false;
            _tweens.Remove(tween);
        }

        private static void End(Tween tween, bool complete)
        {
            if (complete)
                tween.Goto(1f);
            else
                Remove(tween);
        }

        // Tweens match their target by identity, as DOTween does.
        private static int ForEach(object target, Action<Tween> action, bool all = false)
        {
            int count = 0;
            foreach (var tween in _tweens.ToArray())
            {
                if (tween.isActive && (all || (target != null && ReferenceEquals(tween.target, target))))
                {
                    action(tween);
                    count++;
                }
            }
            return count;
        }

        internal static float Lerp(float a, float b, float p)
        {
            return a + (b - a) * p;
        }

        internal static Vector2 Lerp(Vector2 a, Vector2 b, float p)
        {
            return new Vector2(Lerp(a.x, b.x, p), Lerp(a.y, b.y, p));
        }

        internal static Vector3 Lerp(Vector3 a, Vector3 b, float p)
        {
            return new Vector3(Lerp(a.x, b.x, p), Lerp(a.y, b.y, p), Lerp(a.z, b.z, p));
        }

        internal static Color Lerp(Color a, Color b, float p)
        {
            return new Color(Lerp(a.r, b.r, p), Lerp(a.g, b.g, p), Lerp(a.b, b.b, p), Lerp(a.a, b.a, p));
        }

        // RotateMode.Fast: each Euler angle takes the shorter way round.
        internal static Vector3 LerpAngles(Vector3 a, Vector3 b, float p)
        {
            return new Vector3(LerpAngle(a.x, b.x, p), LerpAngle(a.y, b.y, p), LerpAngle(a.z, b.z, p));
        }

        private static float LerpAngle(float a, float b, float p)
        {
            float d = (b - a) % 360f;
            if (d > 180f)
                d -= 360f;
            else if (d < -180f)
                d += 360f;
            return p >= 1f ? b : a + d * p;
        }
    }
}
