// Stand-in for UnityEngine's Transform (Unity can't be had here): local position and rotation under an
// optional parent (no scale), world pose derived from the parent chain, ordered children.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> kids = new List<Transform>();
        Transform p;

        internal Transform() { }

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            // World position ignores scale here, while Unity applies the parents' scale too.
            get => p is null ? localPosition : p.rotation * localPosition + p.position;
            set => localPosition = p is null ? value : Quaternion.Inverse(p.rotation) * (value - p.position);
        }

        public Quaternion rotation
        {
            get => p is null ? localRotation : p.rotation * localRotation;
            set => localRotation = p is null ? value : Quaternion.Inverse(p.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;
        public int childCount => kids.Count;
        public Transform GetChild(int i) => kids[i];

        // Setting keeps the world pose.
        public Transform parent
        {
            get => p;
            set
            {
                if (ReferenceEquals(p, value)) return;
                Vector3 pos = position;
                Quaternion rot = rotation;
                Link(value);
                position = pos;
                rotation = rot;
            }
        }

        internal void Link(Transform parent)
        {
            p?.kids.Remove(this);
            p = parent;
            p?.kids.Add(this);
        }

        // Children by name, inactive ones too; "a/b" walks down.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.kids.Find(k => k.name == part);
                if (t is null) return null;
            }
            return t;
        }

        public Vector3 InverseTransformPoint(Vector3 point) => Quaternion.Inverse(rotation) * (point - position);

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
        }
    }
}
