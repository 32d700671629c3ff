// Stand-in for DOTween (DG.Tweening), written for this game: the Transform and Camera shortcuts the scripts call (move, rotate, scale, punch, shake).
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// Seeded with 1, so each run shakes the same way, unlike DOTween, whose shakes differ from
        /// run to run.
        /// </summary>
        static readonly System.Random random = new System.Random(1);

        static Vector3 Lerp(Vector3 from, Vector3 to, float position)
        {
            if (position == 1f) return to;
            return position == 0f ? from : from + (to - from) * position;
        }

        static Vector3 End(Tween tween, Vector3 start, Vector3 endValue) => tween.relative ? start + endValue : endValue;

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

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return LocalMoveAxis(target, 0, endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return LocalMoveAxis(target, 1, endValue, duration);
        }

        /// <summary>Moves one local axis (0 = x, 1 = y); the other axes keep what they have each frame.</summary>
        static Tweener LocalMoveAxis(Transform target, int axis, float endValue, float duration)
        {
            return new Tweener(target, duration, tween =>
            {
                float start = axis == 0 ? target.localPosition.x : target.localPosition.y;
                float end = tween.relative ? start + endValue : endValue;
                return position =>
                {
                    Vector3 now = target.localPosition;
                    float value = DOTween.Lerp(start, end, position);
                    target.localPosition = axis == 0 ? new Vector3(value, now.y, now.z) : new Vector3(now.x, value, now.z);
                };
            });
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Turn(target, duration, mode, false, endValue);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Turn(target, duration, mode, true, endValue);
        }

        /// <summary>Turns the shortest way to the given rotation.</summary>
        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return TurnTo(target, duration, () => endValue);
        }

        /// <summary>Turns the shortest way until the transform faces the point (the rotation Transform.LookAt gives at the start).</summary>
        public static Tweener DOLookAt(this Transform target, Vector3 towards, float duration)
        {
            return TurnTo(target, duration, () =>
            {
                Quaternion rotation = target.rotation;
                target.LookAt(towards);
                Quaternion facing = target.rotation;
                target.rotation = rotation;
                return facing;
            });
        }

        /// <summary>Blends the rotation toward the end, the shorter way (normalized); the last frame writes the end exactly.</summary>
        static Tweener TurnTo(Transform target, float duration, System.Func<Quaternion> endRotation)
        {
            return new Tweener(target, duration, tween =>
            {
                Quaternion start = target.rotation;
                Quaternion end = endRotation();
                float sign = start.x * end.x + start.y * end.y + start.z * end.z + start.w * end.w < 0f ? -1f : 1f;
                return position =>
                {
                    float x = DOTween.Lerp(start.x, end.x * sign, position), y = DOTween.Lerp(start.y, end.y * sign, position);
                    float z = DOTween.Lerp(start.z, end.z * sign, position), w = DOTween.Lerp(start.w, end.w * sign, position);
                    float length = System.MathF.Sqrt(x * x + y * y + z * z + w * w);
                    target.rotation = position == 1f ? end : new Quaternion(x / length, y / length, z / length, w / length);
                };
            });
        }

        /// <summary>Tweens the euler angles: Fast the shortest way per axis, FastBeyond360 the raw difference (360 = one turn).</summary>
        static Tweener Turn(Transform target, float duration, RotateMode mode, bool local, Vector3 endAngles)
        {
            return new Tweener(target, duration, tween =>
            {
                Vector3 start = (local ? target.localRotation : target.rotation).eulerAngles;
                Vector3 end = End(tween, start, endAngles);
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

        /// <summary>The scale swings to start + punch and back, vibrato half-swings shrinking to nothing (elasticity: how far past the start).</summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            Tweener punchTween = new Tweener(target, duration, tween =>
            {
                Vector3 start = target.localScale;
                return position =>
                {
                    float swing = position > 0f && position < 1f ? System.MathF.Sin(System.MathF.PI * vibrato * position) * (1f - position) : 0f;
                    target.localScale = start + punch * (swing < 0f ? swing * elasticity : swing);
                };
            });
            return punchTween.SetEase(Ease.Linear);
        }

        /// <summary>Moves the camera by random offsets of up to strength, vibrato new ones in all, fading out if asked; ends at the start.</summary>
        public static Tweener DOShakePosition(this Camera target, float duration, float strength, int vibrato, float randomness, bool fadeOut)
        {
            Transform transform = target.transform;
            Tweener shakeTween = new Tweener(target, duration, tween =>
            {
                Vector3 start = transform.position, offset = new Vector3(0f, 0f, 0f);
                int shake = -1;
                return position =>
                {
                    int now = (int)(position * vibrato);
                    if (position > 0f && position < 1f && now != shake)
                    {
                        shake = now;
                        // The randomness argument is ignored here: each offset is a fresh random
                        // vector, while DOTween uses randomness to limit how far each new shake
                        // direction turns from the last.
                        offset = new Vector3(Next(), Next(), Next()) * (strength * (fadeOut ? 1f - position : 1f) / 1.7320508f);
                    }
                    transform.position = position > 0f && position < 1f ? start + offset : start;
                };
            });
            return shakeTween.SetEase(Ease.Linear);
        }

        static float Next() => (float)(random.NextDouble() * 2.0 - 1.0);
    }
}
