// Stand-in for DOTween (DG.Tweening): the transform tweens the game starts, advanced by the engine's
// frame loop. A tween takes its start value on its first update, eases out unless set to Linear,
// calls OnComplete once at its end and stops quietly when its target is destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only two eases exist here, while DOTween has many more, with OutQuad as its default.
    /// </summary>
    public enum Ease
    {
        Linear,
        OutQuad,
    }

    public class Tween
    {
        internal Transform mv_target;
        internal float mv_duration;
        internal double mv_elapsed;
        internal Ease mv_ease = Ease.OutQuad;
        internal TweenCallback mv_on_complete;
        /// <summary>
        /// Called on the first update: takes the start value and gives the setter for an eased
        /// progress from 0 to 1.
        /// </summary>
        internal Func<Action<float>> mv_setup;
        internal Action<float> mv_apply;
        internal bool mv_killed;
    }

    public class Tweener : Tween
    {
    }

    public static class DOTween
    {
        internal static List<Tween> ml_tweens = new List<Tween>();

        internal static void f_Advance(float delta)
        {
            foreach (Tween tween in ml_tweens.ToArray())
            {
                if (tween.mv_killed)
                    continue;
                if (tween.mv_target == null)
                {
                    tween.mv_killed = true;
                    continue;
                }
                if (tween.mv_apply == null)
                    tween.mv_apply = tween.mv_setup();
                tween.mv_elapsed += delta;
                bool done = tween.mv_elapsed >= tween.mv_duration - 1e-6;
                float t = done ? 1f : (float)(tween.mv_elapsed / tween.mv_duration);
                tween.mv_apply(tween.mv_ease == Ease.Linear ? t : t * (2f - t));
                if (!done)
                    continue;
                tween.mv_killed = true;
                if (tween.mv_on_complete == null)
                    continue;
                try
                {
                    tween.mv_on_complete();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            ml_tweens.RemoveAll(tween => tween.mv_killed);
        }

        internal static Tweener f_Add(Transform target, float duration, Func<Action<float>> setup)
        {
            Tweener tween = new Tweener();
            tween.mv_target = target;
            tween.mv_duration = duration;
            tween.mv_setup = setup;
            ml_tweens.Add(tween);
            return tween;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored here, while DOTween rounds the tweened values to whole numbers when
        /// it is set.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 end, float duration, bool snapping = false)
        {
            return DOTween.f_Add(target, duration, () =>
            {
                Vector3 start = target.position;
                return t => target.position = Vector3.Lerp(start, end, t);
            });
        }

        public static Tweener DOMoveX(this Transform target, float end, float duration, bool snapping = false)
        {
            return DOTween.f_Add(target, duration, () =>
            {
                float start = target.position.x;
                return t => target.position = new Vector3(start + (end - start) * t, target.position.y, target.position.z);
            });
        }

        public static Tweener DOMoveY(this Transform target, float end, float duration, bool snapping = false)
        {
            return DOTween.f_Add(target, duration, () =>
            {
                float start = target.position.y;
                return t => target.position = new Vector3(target.position.x, start + (end - start) * t, target.position.z);
            });
        }

        /// <summary>
        /// Shakes about the start and ends where it started.
        /// </summary>
        public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f, bool snapping = false)
        {
            // elasticity and snapping are ignored and the shake follows a damped sine, while in
            // DOTween elasticity sets how far the shake swings back past the start.
            return DOTween.f_Add(target, duration, () =>
            {
                Vector3 start = target.position;
                return t => target.position = start + punch * f_Punch(t, vibrato);
            }).SetEase(Ease.Linear);
        }

        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            return DOTween.f_Add(target, duration, () =>
            {
                Vector3 start = target.localScale;
                return t => target.localScale = start + punch * f_Punch(t, vibrato);
            }).SetEase(Ease.Linear);
        }

        private static float f_Punch(float t, int vibrato)
        {
            return (float)Math.Sin(t * vibrato * Math.PI) * (1f - t);
        }

        /// <summary>
        /// Stops the target's tweens where they are, without their OnComplete.
        /// </summary>
        public static int DOKill(this Transform target, bool complete = false)
        {
            // complete is ignored and tweens always stop where they are, while DOTween with
            // complete set first jumps them to their end and calls OnComplete.
            int count = 0;
            foreach (Tween tween in DOTween.ml_tweens)
            {
                if (!tween.mv_killed && ReferenceEquals(tween.mv_target, target))
                {
                    tween.mv_killed = true;
                    count++;
                }
            }
            return count;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            tween.mv_ease = ease;
            return tween;
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.mv_on_complete = action;
            return tween;
        }
    }
}
