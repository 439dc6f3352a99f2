// Part of the stand-in for the Unity engine: Transform and RectTransform (hierarchy, local and world values).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum Space { World = 0, Self = 1 }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 _localPosition;
        Quaternion _localRotation = Quaternion.identity;
        Vector3 _localScale = Vector3.one;

        public Transform parent
        {
            get { return parentField; }
            set { SetParent(value, true); }
        }
        public Transform root { get { Transform t = this; while (t.parentField != null) t = t.parentField; return t; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentField) return;
            Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
            Runtime.ChangeActivation(gameObject, () => SetParentRaw(p));
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = parentField != null ? parentField.lossyScale : Vector3.one;
                _localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
        }
        static float Div(float a, float b) { return b == 0f ? a : a / b; }

        internal void SetParentRaw(Transform p)
        {
            if (parentField != null) parentField.children.Remove(this);
            else Runtime.roots.Remove(gameObject);
            parentField = p;
            if (p != null) p.children.Add(this);
            else if (!gameObject.destroyed && !gameObject.isAsset) Runtime.AddRoot(gameObject);
        }

        internal void ConvertTo(Transform replacement)
        {
            replacement._localPosition = _localPosition;
            replacement._localRotation = _localRotation;
            replacement._localScale = _localScale;
            replacement.parentField = parentField;
            if (parentField != null) parentField.children[parentField.children.IndexOf(this)] = replacement;
            foreach (Transform c in children) { c.parentField = replacement; replacement.children.Add(c); }
            children.Clear();
            gameObject.ReplaceTransform(replacement);
        }

        public int GetSiblingIndex() { return parentField != null ? parentField.children.IndexOf(this) : Runtime.roots.IndexOf(gameObject); }
        public void SetSiblingIndex(int index)
        {
            // A transform with no parent returns here without moving, unlike Unity, where
            // SetSiblingIndex also reorders root objects in the scene.
            if (parentField == null) return;
            parentField.children.Remove(this);
            parentField.children.Insert(Math.Max(0, Math.Min(index, parentField.children.Count)), this);
        }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parentField) if (t == p) return true; return false; }

        /// Finds a child by name, or by a path "a/b/c" below this transform; inactive children included.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                t = t.children.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public Transform FindChild(string path) { return Find(path); }
        public void DetachChildren() { foreach (Transform c in children.ToArray()) c.SetParent(null); }

        public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
        public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }
        public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }
        public Vector3 localEulerAngles { get { return _localRotation.eulerAngles; } set { _localRotation = Quaternion.Euler(value); } }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 ps = parentField != null ? parentField.lossyScale : Vector3.one;
                return new Vector3(ps.x * _localScale.x, ps.y * _localScale.y, ps.z * _localScale.z);
            }
        }
        public Vector3 position
        {
            get { return parentField != null ? parentField.TransformPoint(_localPosition) : _localPosition; }
            set { _localPosition = parentField != null ? parentField.InverseTransformPoint(value) : value; }
        }
        public Quaternion rotation
        {
            get { return parentField != null ? parentField.rotation * _localRotation : _localRotation; }
            set { _localRotation = parentField != null ? Quaternion.Inverse(parentField.rotation) * value : value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
        public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }
        public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }

        /// <summary>
        /// The point is scaled by this transform's own localScale only, without its ancestors'
        /// scales. Unity's TransformPoint applies the full local-to-world matrix, so the two agree
        /// only when every ancestor has unit scale.
        /// </summary>
        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 s = new Vector3(p.x * _localScale.x, p.y * _localScale.y, p.z * _localScale.z);
            return position + rotation * s;
        }
        /// <summary>
        /// As in TransformPoint, the ancestors' scales are left out here, unlike Unity.
        /// </summary>
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(Div(v.x, _localScale.x), Div(v.y, _localScale.y), Div(v.z, _localScale.z));
        }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : rotation * translation;
        }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) _localRotation = _localRotation * q;
            else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 axis, float angle) { rotation = rotation * Quaternion.AngleAxis(angle, axis); }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
        public void LookAt(Transform target) { LookAt(target.position); }
    }

    public sealed class RectTransform : Transform
    {
        /// <summary>
        /// This equals localPosition whatever the anchors and pivot are, unlike Unity, which
        /// measures anchoredPosition from the reference point the anchors give inside the parent.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        /// <summary>
        /// The rect is built from sizeDelta and pivot alone. In Unity, sizeDelta is added to the
        /// span between the anchors in the parent, so the two agree only when anchorMin equals
        /// anchorMax.
        /// </summary>
        public Rect rect { get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); } }
    }
}
