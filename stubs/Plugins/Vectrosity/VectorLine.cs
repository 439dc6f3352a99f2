// Stand-in for Vectrosity: a VectorLine keeps its points and a vectorObject with a MeshRenderer; Make* fill the geometry, nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
    public enum LineType { Continuous, Discrete, Points }

    public class VectorLine
    {
        GameObject m_vectorObject;
        MeshRenderer m_renderer;
        Material m_material;
        bool m_drawn;

        public string name;
        public List<Vector3> points3;
        public float lineWidth;
        public LineType lineType;
        public Color color = Color.white;
        public float textureScale;
        public float textureOffset;
        public bool isAutoDrawing { get; private set; }

        public VectorLine(string name, Vector3[] points, Material material, float width) : this(name, points, Color.white, material, width, LineType.Discrete) { }
        public VectorLine(string name, Vector3[] points, Material material, float width, LineType lineType) : this(name, points, Color.white, material, width, lineType) { }
        public VectorLine(string name, Vector3[] points, Color color, Material material, float width, LineType lineType)
        {
            this.name = name;
            points3 = new List<Vector3>(points ?? new Vector3[0]);
            this.color = color;
            m_material = material;
            lineWidth = width;
            this.lineType = lineType;
            m_vectorObject = new GameObject(name);
            m_renderer = m_vectorObject.AddComponent<MeshRenderer>();
            m_renderer.sharedMaterial = material;
        }

        public GameObject vectorObject { get { return m_vectorObject; } }
        public Material material { get { return m_material; } set { m_material = value; if (m_renderer != null) m_renderer.sharedMaterial = value; } }
        public bool drawn { get { return m_drawn; } }

        /// <summary>
        /// This only stores the colour. No segment or mesh colours exist here to change, whereas
        /// Vectrosity's SetColor recolours the drawn line.
        /// </summary>
        public void SetColor(Color color) { this.color = color; }

        // Would rebuild the mesh from points3 in the vectorObject's space; here it only records that the line is drawn.
        public void Draw3D() { if (m_vectorObject != null) m_drawn = true; }
        /// <summary>
        /// This draws once and sets the flag. Unlike Vectrosity, nothing redraws the line each
        /// frame afterwards, so later changes to points3 are not picked up by any automatic redraw.
        /// </summary>
        public void Draw3DAuto() { isAutoDrawing = true; Draw3D(); }
        public void StopDrawing3DAuto() { isAutoDrawing = false; }

        // Segments of the line: consecutive points for a continuous line, pairs for a discrete one.
        int SegmentCount { get { return lineType == LineType.Continuous ? Math.Max(0, points3.Count - 1) : points3.Count / 2; } }
        void Segment(int i, out Vector3 a, out Vector3 b)
        {
            if (lineType == LineType.Continuous) { a = points3[i]; b = points3[i + 1]; }
            else { a = points3[2 * i]; b = points3[2 * i + 1]; }
        }

        // The point at fraction t (0..1) of the line's length.
        public Vector3 GetPoint3D01(float t)
        {
            int n = SegmentCount;
            if (n == 0) return points3.Count > 0 ? points3[0] : Vector3.zero;
            float total = 0f;
            for (int i = 0; i < n; i++) { Segment(i, out Vector3 a, out Vector3 b); total += Vector3.Distance(a, b); }
            float target = Mathf.Clamp01(t) * total;
            for (int i = 0; i < n; i++)
            {
                Segment(i, out Vector3 a, out Vector3 b);
                float len = Vector3.Distance(a, b);
                if (target <= len || i == n - 1) return len <= 0f ? a : a + (b - a) * Mathf.Clamp01(target / len);
                target -= len;
            }
            return points3[points3.Count - 1];
        }

        public void MakeCircle(Vector3 origin, float radius) { MakeEllipse(origin, Vector3.forward, radius, radius); }
        public void MakeCircle(Vector3 origin, Vector3 upVector, float radius) { MakeEllipse(origin, upVector, radius, radius); }
        public void MakeEllipse(Vector3 origin, float xRadius, float yRadius) { MakeEllipse(origin, Vector3.forward, xRadius, yRadius); }

        // Fills every point: a closed ellipse in the plane facing upVector (the first point repeated at the end of a continuous line).
        public void MakeEllipse(Vector3 origin, Vector3 upVector, float xRadius, float yRadius)
        {
            int count = points3.Count;
            if (count < 2) { Debug.LogError("VectorLine.MakeEllipse: the line needs at least 2 points"); return; }
            Quaternion q = Quaternion.FromToRotation(Vector3.forward, upVector.normalized);
            bool continuous = lineType == LineType.Continuous;
            int segments = continuous ? count - 1 : count / 2;
            for (int i = 0; i < segments; i++)
            {
                Vector3 a = origin + q * EllipsePoint(i, segments, xRadius, yRadius);
                Vector3 b = origin + q * EllipsePoint(i + 1, segments, xRadius, yRadius);
                if (continuous) { points3[i] = a; points3[i + 1] = b; }
                else { points3[2 * i] = a; points3[2 * i + 1] = b; }
            }
        }
        static Vector3 EllipsePoint(int i, int segments, float xRadius, float yRadius)
        {
            double angle = 2.0 * Math.PI * (i % segments) / segments;
            return new Vector3((float)Math.Sin(angle) * xRadius, (float)Math.Cos(angle) * yRadius, 0f);
        }

        // Fills the points with a Catmull-Rom spline through splinePoints, evenly spread over the sections (closed when loop).
        public void MakeSpline(Vector3[] splinePoints, int segments, bool loop)
        {
            int n = splinePoints.Length;
            if (n < 2) { Debug.LogError("VectorLine.MakeSpline: needs at least 2 spline points"); return; }
            bool continuous = lineType == LineType.Continuous;
            int room = continuous ? points3.Count - 1 : points3.Count / 2;
            if (segments > room) { Debug.LogError("VectorLine.MakeSpline: the line has too few points for " + segments + " segments"); segments = room; }
            if (segments < 1) return;
            int sections = loop ? n : n - 1;
            for (int i = 0; i <= segments; i++)
            {
                Vector3 p = SplinePoint(splinePoints, loop, (float)i / segments * sections);
                if (continuous) points3[i] = p;
                else
                {
                    if (i > 0) points3[2 * i - 1] = p;
                    if (i < segments) points3[2 * i] = p;
                }
            }
        }
        static Vector3 SplinePoint(Vector3[] pts, bool loop, float u)
        {
            int n = pts.Length, sections = loop ? n : n - 1;
            int k = Math.Min((int)Math.Floor(u), sections - 1);
            float t = u - k;
            Vector3 p0 = At(pts, k - 1, loop), p1 = At(pts, k, loop), p2 = At(pts, k + 1, loop), p3 = At(pts, k + 2, loop);
            float t2 = t * t, t3 = t2 * t;
            return 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t2 + (3f * p1 - p0 - 3f * p2 + p3) * t3);
        }
        static Vector3 At(Vector3[] pts, int i, bool loop)
        {
            int n = pts.Length;
            return loop ? pts[((i % n) + n) % n] : pts[Math.Max(0, Math.Min(n - 1, i))];
        }
    }
}
