// Stand-in for Lean Touch: the GUI test, whether a screen point lies on an active UI graphic (RectTransform under a Canvas) or on the project's ScreenMask.
using UnityEngine;
using UnityEngine.UI;

namespace Lean
{
    static class LeanGui
    {
        const string MaskComponent = "ScreenMask";

        // Active, enabled graphics that take raycasts, under an enabled Canvas.
        public static bool OverGraphic(Vector2 screen)
        {
            foreach (Graphic g in Object.FindObjectsOfType<Graphic>())
                if (g.raycastTarget && Contains(g.transform as RectTransform, screen)) return true;
            return false;
        }

        // An active ScreenMask covers the screen when it isn't laid out on a Canvas; on a Canvas, its rect or any graphic under it counts.
        public static bool OverScreenMask(Vector2 screen)
        {
            foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (mb.GetType().Name != MaskComponent) continue;
                var rt = mb.transform as RectTransform;
                if (rt == null || CanvasOf(rt) == null) return true;
                if (Contains(rt, screen)) return true;
                foreach (Graphic g in mb.GetComponentsInChildren<Graphic>())
                    if (g.enabled && Contains(g.transform as RectTransform, screen)) return true;
            }
            return false;
        }

        // The outermost enabled Canvas above t.
        static Canvas CanvasOf(Transform t)
        {
            Canvas root = null;
            for (; t != null; t = t.parent)
            {
                Canvas c = t.GetComponent<Canvas>();
                if (c != null && c.enabled) root = c;
            }
            return root;
        }

        static float ScaleOf(Canvas canvas)
        {
            CanvasScaler scaler = canvas.GetComponent<CanvasScaler>();
            return scaler != null ? scaler.scaleFactor : 1f;
        }

        static bool Contains(RectTransform rt, Vector2 screen)
        {
            if (rt == null) return false;
            Canvas canvas = CanvasOf(rt);
            if (canvas == null) return false;
            Rect r = RectOf(rt);
            if (canvas.renderMode != RenderMode.WorldSpace)
            {
                // A screen-space canvas fills the screen: its local units times the scale factor are pixels from the screen's centre.
                float scale = ScaleOf(canvas);
                var local = new Vector3((screen.x - Screen.width / 2f) / scale, (screen.y - Screen.height / 2f) / scale, 0f);
                Vector3 p = rt.InverseTransformPoint(canvas.transform.TransformPoint(local));
                return r.Contains(new Vector2(p.x, p.y));
            }
            Camera cam = canvas.worldCamera != null ? canvas.worldCamera : Camera.main;
            if (cam == null) return false;
            float xMin = float.MaxValue, yMin = float.MaxValue, xMax = float.MinValue, yMax = float.MinValue;
            foreach (Vector2 c in new[] { new Vector2(r.xMin, r.yMin), new Vector2(r.xMin, r.yMax), new Vector2(r.xMax, r.yMin), new Vector2(r.xMax, r.yMax) })
            {
                Vector3 s = cam.WorldToScreenPoint(rt.TransformPoint(new Vector3(c.x, c.y, 0f)));
                xMin = Mathf.Min(xMin, s.x); xMax = Mathf.Max(xMax, s.x);
                yMin = Mathf.Min(yMin, s.y); yMax = Mathf.Max(yMax, s.y);
            }
            return screen.x >= xMin && screen.x < xMax && screen.y >= yMin && screen.y < yMax;
        }

        // The rect around the pivot, stretched by the anchors over the parent's size.
        static Rect RectOf(RectTransform rt)
        {
            Vector2 size = Size(rt);
            return new Rect(-rt.pivot.x * size.x, -rt.pivot.y * size.y, size.x, size.y);
        }

        static Vector2 Size(RectTransform rt)
        {
            Canvas own = rt.GetComponent<Canvas>();
            if (own != null && own == CanvasOf(rt) && own.renderMode != RenderMode.WorldSpace)
                return new Vector2(Screen.width / ScaleOf(own), Screen.height / ScaleOf(own));
            Vector2 size = rt.sizeDelta;
            float ax = rt.anchorMax.x - rt.anchorMin.x, ay = rt.anchorMax.y - rt.anchorMin.y;
            if ((ax != 0f || ay != 0f) && rt.parent is RectTransform parent)
            {
                Vector2 ps = Size(parent);
                size = new Vector2(size.x + ps.x * ax, size.y + ps.y * ay);
            }
            return size;
        }
    }
}
