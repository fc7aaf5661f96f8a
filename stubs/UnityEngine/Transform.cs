// Stand-in for the Unity engine's Transform (UnityEngine): the hierarchy with local and world
// position, rotation and scale, as the engine keeps them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; } = Vector3.zero;
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get { return parentValue; } set { SetParent(value, true); } }
        public Transform root { get { return parentValue == null ? this : parentValue.root; } }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            // As in the engine, a transform can't become its own parent or a child of its children.
            if (newParent != null && newParent.IsChildOf(this)) { return; }
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            if (parentValue != null) { parentValue.children.Remove(this); }
            parentValue = newParent;
            if (newParent != null) { newParent.children.Add(this); }
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
        }

        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

        public Vector3 position
        {
            get { return parentValue == null ? localPosition : parentValue.TransformPoint(localPosition); }
            set { localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentValue == null ? localRotation : parentValue.rotation * localRotation; }
            set { localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        /// <summary>
        /// Multiplies scales axis by axis and ignores rotation, whereas Unity's lossyScale takes a
        /// rotated child into account. For example, parent scale (2, 1, 1) with a child turned 90°
        /// about z gives about (1, 2, 1) in Unity and (2, 1, 1) here.
        /// </summary>
        public Vector3 lossyScale { get { return parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 right { get { return rotation * Vector3.right; } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, q = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(Div(q.x, s.x), Div(q.y, s.y), Div(q.z, s.z));
        }

        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
        public bool IsChildOf(Transform other) { return this == other || (parentValue != null && parentValue.IsChildOf(other)); }

        internal IEnumerable<Transform> SelfAndDescendants()
        {
            yield return this;
            foreach (Transform c in children.ToList())
            {
                foreach (Transform d in c.SelfAndDescendants()) { yield return d; }
            }
        }

        public new T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public new T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return SelfAndDescendants().Where(t => includeInactive || t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.components).Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
        }
        /// <summary>
        /// Walks every parent whether active or not, whereas Unity's GetComponentInParent without
        /// includeInactive skips inactive objects.
        /// </summary>
        public new T GetComponentInParent<T>()
        {
            for (Transform t = this; t != null; t = t.parentValue)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) { return c; }
            }
            return default(T);
        }
    }
}
