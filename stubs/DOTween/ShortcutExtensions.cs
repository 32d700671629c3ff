// Stand-in for DOTween (DG.Tweening), written for this game: the Transform and Camera shortcuts the scripts call (move, rotate, scale, punch, shake).
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static readonly System.Random random = new System.Random(1);

        static Vector3 Lerp(Vector3 from, Vector3 to, float position)
        {
            if (position == 1f) return to;
            return position == 0f ? from : from + (to - from) * position;
        }

        static Vector3 End(Tween tween, Vector3 start, Vector3 endValue)
        {
            return tween.relative ? start + endValue : endValue;
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, tween =>
            {
                Vector3 start = target.localScale;
                Vector3 end = End(tween, start, endValue);
                return position => target.localScale = Lerp(start, end, position);
            });
        }

        /// <summary>snapping rounds every written position to whole units.</summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, tween =>
            {
                Vector3 start = target.position;
                Vector3 end = End(tween, start, endValue);
                return position =>
                {
                    Vector3 value = Lerp(start, end, position);
                    if (snapping) value = new Vector3(System.MathF.Round(value.x), System.MathF.Round(value.y), System.MathF.Round(value.z));
                    target.position = value;
                };
            });
        }

        /// <summary>Moves only the local x; the other axes keep what they have each frame.</summary>
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, tween =>
            {
                float start = target.localPosition.x;
                float end = tween.relative ? start + endValue : endValue;
                return position =>
                {
                    Vector3 now = target.localPosition;
                    target.localPosition = new Vector3(DOTween.Lerp(start, end, position), now.y, now.z);
                };
            });
        }

        /// <summary>Moves only the local y; the other axes keep what they have each frame.</summary>
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, tween =>
            {
                float start = target.localPosition.y;
                float end = tween.relative ? start + endValue : endValue;
                return position =>
                {
                    Vector3 now = target.localPosition;
                    target.localPosition = new Vector3(now.x, DOTween.Lerp(start, end, position), now.z);
                };
            });
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Turn(target, duration, mode, false, () => endValue);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Turn(target, duration, mode, true, () => endValue);
        }

        /// <summary>Turns the shortest way to the given rotation.</summary>
        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return Turn(target, duration, RotateMode.Fast, false, () => endValue.eulerAngles);
        }

        /// <summary>Turns the shortest way until the transform faces the point (the rotation Transform.LookAt gives at the start).</summary>
        public static Tweener DOLookAt(this Transform target, Vector3 towards, float duration)
        {
            return Turn(target, duration, RotateMode.Fast, false, () =>
            {
                Quaternion rotation = target.rotation;
                target.LookAt(towards);
                Vector3 facing = target.rotation.eulerAngles;
                target.rotation = rotation;
                return facing;
            });
        }

        /// <summary>
        /// Tweens the euler angles from the current ones to the end (read when the tween starts): Fast goes the shortest
        /// way on each axis, FastBeyond360 the raw difference (360 is one whole turn). The last frame writes the end exactly.
        /// </summary>
        static Tweener Turn(Transform target, float duration, RotateMode mode, bool local, System.Func<Vector3> endAngles)
        {
            return new Tweener(target, duration, tween =>
            {
                Vector3 start = (local ? target.localRotation : target.rotation).eulerAngles;
                Vector3 end = End(tween, start, endAngles());
                Vector3 change = end - start;
                if (mode == RotateMode.Fast) change = new Vector3(Shortest(change.x), Shortest(change.y), Shortest(change.z));
                return position =>
                {
                    Vector3 angles = position == 1f ? end : Lerp(start, start + change, position);
                    Quaternion rotation = Quaternion.Euler(angles.x, angles.y, angles.z);
                    if (local) target.localRotation = rotation;
                    else target.rotation = rotation;
                };
            });
        }

        static float Shortest(float degrees)
        {
            float turn = degrees % 360f;
            if (turn > 180f) return turn - 360f;
            return turn < -180f ? turn + 360f : turn;
        }

        /// <summary>
        /// The scale swings toward start + punch and back, vibrato half-swings in all, shrinking to nothing;
        /// elasticity (0..1) is how far a swing goes past the start. Ends exactly at the start.
        /// </summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            Tweener punchTween = new Tweener(target, duration, tween =>
            {
                Vector3 start = target.localScale;
                return position =>
                {
                    if (position >= 1f || position <= 0f)
                    {
                        target.localScale = start;
                        return;
                    }
                    float swing = System.MathF.Sin(System.MathF.PI * vibrato * position);
                    if (swing < 0f) swing *= elasticity;
                    target.localScale = start + punch * (swing * (1f - position));
                };
            });
            return punchTween.SetEase(Ease.Linear);
        }

        /// <summary>
        /// Shakes the camera's position by random offsets of up to strength, vibrato new offsets over the duration,
        /// fading out when fadeOut is set. Ends exactly at the start. randomness is accepted; the offsets are fully random here.
        /// </summary>
        public static Tweener DOShakePosition(this Camera target, float duration, float strength, int vibrato, float randomness, bool fadeOut)
        {
            Transform transform = target.transform;
            Tweener shakeTween = new Tweener(target, duration, tween =>
            {
                Vector3 start = transform.position;
                int shake = -1;
                Vector3 offset = new Vector3(0f, 0f, 0f);
                return position =>
                {
                    if (position >= 1f || position <= 0f)
                    {
                        transform.position = start;
                        return;
                    }
                    int now = (int)(position * System.Math.Max(vibrato, 1));
                    if (now != shake)
                    {
                        shake = now;
                        float size = strength * (fadeOut ? 1f - position : 1f) * (float)random.NextDouble();
                        Vector3 direction = new Vector3(Next(), Next(), Next());
                        float length = direction.magnitude;
                        offset = length > 0f ? direction * (size / length) : direction;
                    }
                    transform.position = start + offset;
                };
            });
            return shakeTween.SetEase(Ease.Linear);
        }

        static float Next()
        {
            return (float)(random.NextDouble() * 2.0 - 1.0);
        }
    }
}
