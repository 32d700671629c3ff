// Stand-in for DOTween (DG.Tweening), written for this game: the manager that runs every tween on the engine's frame loop, the eases, To and ToAlpha.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();
        static bool hooked;

        internal static void Add(Tween tween)
        {
            if (!hooked)
            {
                hooked = true;
                Host.Tick += Update;
            }
            running.Add(tween);
        }

        /// <summary>Once a frame (Host.Tick): every tween advances by the scaled frame time, in the order they were made.</summary>
        static void Update()
        {
            float deltaTime = Time.deltaTime;
            foreach (Tween tween in running.ToArray())
            {
                bool keep;
                try { keep = tween.Advance(deltaTime); }
                catch (System.Exception exception)
                {
                    Host.ReportException(exception);
                    keep = false;
                }
                if (!keep) running.Remove(tween);
            }
        }

        /// <summary>Eased position for a time from 0 to 1; exactly 0 and 1 at the ends.</summary>
        internal static float Evaluate(Ease ease, float time)
        {
            if (time <= 0f) return 0f;
            if (time >= 1f) return 1f;
            const float back = 1.70158f;
            switch (ease)
            {
                case Ease.Linear: return time;
                case Ease.InBack: return time * time * ((back + 1f) * time - back);
                case Ease.OutBack:
                    float t = time - 1f;
                    return 1f + (back + 1f) * t * t * t + back * t * t;
                case Ease.InExpo: return System.MathF.Pow(2f, 10f * (time - 1f));
                default: return -time * (time - 2f);
            }
        }

        internal static float Lerp(float from, float to, float position)
        {
            if (position == 1f) return to;
            return position == 0f ? from : from + (to - from) * position;
        }

        /// <summary>Tweens an int through its getter and setter (interpolated as a float and rounded).</summary>
        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return new Tweener(null, duration, tween =>
            {
                int start = getter();
                int end = tween.relative ? start + endValue : endValue;
                return position => setter((int)System.MathF.Round(Lerp(start, end, position)));
            });
        }

        /// <summary>Tweens only the alpha of a color through its getter and setter.</summary>
        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            return new Tweener(null, duration, tween =>
            {
                float start = getter().a;
                float end = tween.relative ? start + endValue : endValue;
                return position =>
                {
                    Color color = getter();
                    setter(new Color(color.r, color.g, color.b, Lerp(start, end, position)));
                };
            });
        }
    }
}
