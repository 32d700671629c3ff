// Stand-in for DOTween (DG.Tweening), written for this game: the tween types, their settings and the enums the scripts use.
namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    public enum Ease { OutQuad, Linear, InBack, OutBack, InExpo }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, FastBeyond360 }

    /// <summary>A running animation: time, ease, loops and callback. DOTween's manager advances it once a frame.</summary>
    public abstract class Tween
    {
        internal float duration;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal bool relative;
        internal TweenCallback onComplete;
        internal UnityEngine.Object target;
        float elapsed;
        int completedLoops;
        bool started;

        /// <summary>Reads the start value, on the first frame the tween runs.</summary>
        internal abstract void Begin();

        /// <summary>Writes the value at an eased position (0 start, 1 end).</summary>
        internal abstract void Apply(float position);

        /// <summary>Advances the tween by dt seconds; false once it has completed or its target is gone.</summary>
        internal bool Advance(float dt)
        {
            if ((object)target != null && target == null) return false;
            if (!started)
            {
                started = true;
                Begin();
            }
            elapsed += dt;
            while (duration <= 0f || elapsed + 0.0001f >= duration)
            {
                completedLoops++;
                bool backAtStart = loopType == LoopType.Yoyo && completedLoops % 2 == 0;
                if (loops >= 0 && completedLoops >= System.Math.Max(loops, 1))
                {
                    Apply(backAtStart ? 0f : 1f);
                    if (onComplete != null)
                    {
                        try { onComplete(); }
                        catch (System.Exception exception) { UnityEngine.Host.ReportException(exception); }
                    }
                    return false;
                }
                if (duration <= 0f)
                {
                    Apply(backAtStart ? 0f : 1f);
                    return true;
                }
                elapsed = System.Math.Max(0f, elapsed - duration);
            }
            float time = elapsed / duration;
            if (loopType == LoopType.Yoyo && completedLoops % 2 == 1) time = 1f - time;
            Apply(DOTween.Evaluate(ease, time));
            return true;
        }
    }

    /// <summary>A tween of one value, read and written as the shortcut that made it says.</summary>
    public sealed class Tweener : Tween
    {
        readonly System.Func<Tweener, System.Action<float>> starter;
        System.Action<float> writer;

        /// <summary>starter reads the start value and returns the writer; the tween runs from the next Tick.</summary>
        internal Tweener(UnityEngine.Object target, float duration, System.Func<Tweener, System.Action<float>> starter)
        {
            this.target = target;
            this.duration = duration;
            this.starter = starter;
            DOTween.Add(this);
        }

        internal override void Begin() => writer = starter(this);

        internal override void Apply(float position) => writer(position);
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            tween.ease = ease;
            return tween;
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }

        /// <summary>-1 repeats forever.</summary>
        public static T SetLoops<T>(this T tween, int loops) where T : Tween
        {
            tween.loops = loops;
            return tween;
        }

        public static T SetLoops<T>(this T tween, int loops, LoopType loopType) where T : Tween
        {
            tween.loops = loops;
            tween.loopType = loopType;
            return tween;
        }

        /// <summary>The given end value becomes an offset from the start value.</summary>
        public static T SetRelative<T>(this T tween) where T : Tween
        {
            tween.relative = true;
            return tween;
        }
    }
}
