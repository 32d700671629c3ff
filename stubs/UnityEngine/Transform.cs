// Stand-in for the Unity engine (UnityEngine), written for this game: Transform (local and world placement, parent and children) and RectTransform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal List<Transform> children = new();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Transform parent => parentTransform;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform is null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 localEulerAngles => localRotation.eulerAngles;
        public Vector3 forward => rotation * Vector3.forward;
        internal Vector3 lossyScale => parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        /// <summary>A point given in this transform's space, in world space.</summary>
        internal Vector3 TransformPoint(Vector3 point)
        {
            Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, point);
            return parentTransform is null ? inParent : parentTransform.TransformPoint(inParent);
        }

        internal Vector3 InverseTransformPoint(Vector3 point)
        {
            if (parentTransform is not null) point = parentTransform.InverseTransformPoint(point);
            Vector3 p = Quaternion.Inverse(localRotation) * (point - localPosition);
            return new Vector3(Divide(p.x, localScale.x), Divide(p.y, localScale.y), Divide(p.z, localScale.z));
        }

        static float Divide(float a, float b) => b == 0f ? 0f : a / b;

        /// <summary>Turns +z toward the point, keeping +y up (no roll).</summary>
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = (worldPosition - position).Normalized();
            if (d.magnitude < 0.5f) return;
            float degrees = 180f / System.MathF.PI;
            rotation = Quaternion.Euler(-System.MathF.Asin(d.y) * degrees, System.MathF.Atan2(d.x, d.z) * degrees, 0f);
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion turn = Quaternion.Euler(eulers.x, eulers.y, eulers.z);
            if (relativeTo == Space.World) rotation = turn * rotation;
            else localRotation = localRotation * turn;
        }

        /// <summary>The child with that name (a path such as "a/b" goes down several levels), inactive ones included.</summary>
        public Transform Find(string name)
        {
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                current = current.children.Find(child => child.owner.name == part);
                if (current is null) return null;
            }
            return current;
        }

        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 worldPosition = position, worldScale = lossyScale;
            Quaternion worldRotation = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
            if (!worldPositionStays) return;
            position = worldPosition;
            rotation = worldRotation;
            Vector3 parentScale = parent is null ? new Vector3(1f, 1f, 1f) : parent.lossyScale;
            localScale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
        }

        /// <summary>Enumerates the children as they are now, so destroying them inside the loop is safe.</summary>
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Anchors are only stored here and nothing places the transform from them, unlike Unity,
        /// where they drive the rectangle's layout within its parent.
        /// </summary>
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
    }
}
