// Stands in for UnityEngine.Transform: position, rotation and scale in a parent/child tree.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        // The place in the tree; kept by the RectTransform that replaces this Transform, so older references still work.
        internal sealed class Node
        {
            public Transform owner;
            public Node parent;
            public readonly List<Transform> children = new List<Transform>();
            public Vector3 localPos;
            public Quaternion localRot = new Quaternion(0f, 0f, 0f, 1f);
            public Vector3 localScl = new Vector3(1f, 1f, 1f);
        }
        internal Node node;

        protected internal Transform() { node = new Node { owner = this }; }

        internal Transform parentRef { get { return node.parent?.owner; } set { node.parent = value?.node; } }
        internal List<Transform> children { get { return node.children; } }
        internal Vector3 localPos { get { return node.localPos; } set { node.localPos = value; } }
        internal Quaternion localRot { get { return node.localRot; } set { node.localRot = value; } }
        internal Vector3 localScl { get { return node.localScl; } set { node.localScl = value; } }

        public Transform parent { get { return parentRef; } set { SetParent(value, true); } }
        public int childCount { get { return children.Count; } }
        // A placeholder asked for a child past its last grows blank ones up to it.
        public Transform GetChild(int index)
        {
            while (go.placeholder && index >= children.Count && index >= 0) Placeholders.Child(go, "Child" + children.Count);
            // Outside placeholders, an index out of range throws List's
            // ArgumentOutOfRangeException, whereas Unity throws its own out-of-bounds exception.
            return children[index];
        }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentRef) return;
            for (var t = p; t != null; t = t.parentRef)
                if (t == this) { Debug.LogError("Cannot set the parent of " + name + " to one of its children"); return; }
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool wasActive = go.activeInHierarchy;
            if (parentRef != null) parentRef.children.Remove(this);
            parentRef = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? new Vector3(1f, 1f, 1f) : p.lossyScale;
                localScl = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            bool nowActive = go.activeInHierarchy;
            if (wasActive != nowActive) World.ActiveChanged(go, nowActive);
        }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = TMath.Normalize(value); } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }
        public Vector3 localEulerAngles { get { return TMath.ToEuler(localRot); } set { localRot = TMath.FromEuler(value); } }

        public Vector3 position
        {
            get
            {
                if (parentRef == null) return localPos;
                Vector3 s = parentRef.lossyScale;
                return parentRef.position + TMath.Rotate(parentRef.rotation, new Vector3(localPos.x * s.x, localPos.y * s.y, localPos.z * s.z));
            }
            set
            {
                if (parentRef == null) { localPos = value; return; }
                Vector3 s = parentRef.lossyScale;
                Vector3 v = TMath.Rotate(TMath.Inverse(parentRef.rotation), value - parentRef.position);
                localPos = new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
            }
        }
        public Quaternion rotation
        {
            get { return parentRef == null ? localRot : TMath.Mul(parentRef.rotation, localRot); }
            set { localRot = TMath.Normalize(parentRef == null ? value : TMath.Mul(TMath.Inverse(parentRef.rotation), value)); }
        }
        public Vector3 eulerAngles { get { return TMath.ToEuler(rotation); } set { rotation = TMath.FromEuler(value); } }
        public Vector3 lossyScale
        {
            get
            {
                if (parentRef == null) return localScl;
                Vector3 s = parentRef.lossyScale;
                return new Vector3(s.x * localScl.x, s.y * localScl.y, s.z * localScl.z);
            }
        }
        public Vector3 right
        {
            get { return TMath.Rotate(rotation, new Vector3(1f, 0f, 0f)); }
            set { rotation = Quaternion.FromToRotation(new Vector3(1f, 0f, 0f), value); }
        }
        public Vector3 up
        {
            get { return TMath.Rotate(rotation, new Vector3(0f, 1f, 0f)); }
            set { rotation = Quaternion.FromToRotation(new Vector3(0f, 1f, 0f), value); }
        }
        public Matrix4x4 worldToLocalMatrix { get { return Matrix4x4.TRS(position, rotation, lossyScale).inverse; } }

        public void Rotate(Vector3 eulers) { localRotation = TMath.Mul(localRot, TMath.FromEuler(eulers)); }
        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (var c in t.children) if (c.name == part) { next = c; break; }
                // Creates the missing child on a placeholder, whereas Unity's Find returns null.
                if (next == null && t.go.placeholder) next = Placeholders.Child(t.go, part).transformRef;
                if (next == null) return null;
                t = next;
            }
            return t;
        }
        public Transform FindChild(string n) { return Find(n); }

        public int GetSiblingIndex() { return parentRef == null ? World.RootIndex(this) : parentRef.children.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            // Does nothing for a root object here, whereas Unity reorders it among the scene's
            // root objects.
            if (parentRef == null) return;
            var list = parentRef.children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public void DetachChildren() { foreach (var c in children.ToArray()) c.SetParent(null, true); }

        internal virtual void CopyFrom(Transform t) { localPos = t.localPos; localRot = t.localRot; localScl = t.localScl; }

        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
    }

    // Quaternion arithmetic on fields only, Unity's conventions (Euler order Z, X, Y).
    internal static class TMath
    {
        const float Deg = 57.29578f, Rad = 0.017453292f;

        public static Quaternion Mul(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }
        public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
        public static Quaternion Normalize(Quaternion q)
        {
            float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return m < 1e-6f ? new Quaternion(0f, 0f, 0f, 1f) : new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
        }
        public static Vector3 Rotate(Quaternion q, Vector3 v)
        {
            float tx = 2f * (q.y * v.z - q.z * v.y), ty = 2f * (q.z * v.x - q.x * v.z), tz = 2f * (q.x * v.y - q.y * v.x);
            return new Vector3(
                v.x + q.w * tx + (q.y * tz - q.z * ty),
                v.y + q.w * ty + (q.z * tx - q.x * tz),
                v.z + q.w * tz + (q.x * ty - q.y * tx));
        }
        public static Quaternion FromEuler(Vector3 e)
        {
            float hx = e.x * Rad * 0.5f, hy = e.y * Rad * 0.5f, hz = e.z * Rad * 0.5f;
            var qx = new Quaternion((float)Math.Sin(hx), 0f, 0f, (float)Math.Cos(hx));
            var qy = new Quaternion(0f, (float)Math.Sin(hy), 0f, (float)Math.Cos(hy));
            var qz = new Quaternion(0f, 0f, (float)Math.Sin(hz), (float)Math.Cos(hz));
            return Mul(Mul(qy, qx), qz);
        }
        public static Vector3 ToEuler(Quaternion q)
        {
            float m02 = 2f * (q.x * q.z + q.w * q.y), m22 = 1f - 2f * (q.x * q.x + q.y * q.y);
            float m12 = 2f * (q.y * q.z - q.w * q.x), m10 = 2f * (q.x * q.y + q.w * q.z), m11 = 1f - 2f * (q.x * q.x + q.z * q.z);
            float sx = Math.Max(-1f, Math.Min(1f, -m12));
            float x = (float)Math.Asin(sx), y, z;
            if (Math.Abs(sx) < 0.9999f) { y = (float)Math.Atan2(m02, m22); z = (float)Math.Atan2(m10, m11); }
            else
            {
                float m20 = 2f * (q.x * q.z - q.w * q.y), m00 = 1f - 2f * (q.y * q.y + q.z * q.z);
                y = (float)Math.Atan2(-m20, m00); z = 0f;
            }
            return new Vector3(Wrap(x * Deg), Wrap(y * Deg), Wrap(z * Deg));
        }
        static float Wrap(float a) { a %= 360f; if (a < 0f) a += 360f; return a >= 359.9999f ? 0f : a; }
    }
}
