// Stand-in for Lean Touch (old API): a LeanTouch component polls the engine's Input once per frame (mouse as finger 0, touches by fingerId) and raises the static finger events.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lean
{
    public class LeanTouch : MonoBehaviour
    {
        // A release counts as a tap when the finger was down at most this long and moved at most this far.
        public static float TapThreshold = 0.2f;
        public static float SwipeThreshold = 50f;

        public static readonly List<LeanFinger> Fingers = new List<LeanFinger>();

        static Action<LeanFinger> down, up, drag, tap;
        static LeanTouch active;

        // Subscribing makes sure something polls: a LeanTouch of the level if there is one, else a hidden one kept across levels.
        public static event Action<LeanFinger> OnFingerDown { add { down += value; EnsurePoller(); } remove { down -= value; } }
        public static event Action<LeanFinger> OnFingerUp { add { up += value; EnsurePoller(); } remove { up -= value; } }
        public static event Action<LeanFinger> OnFingerDrag { add { drag += value; EnsurePoller(); } remove { drag -= value; } }
        public static event Action<LeanFinger> OnFingerTap { add { tap += value; EnsurePoller(); } remove { tap -= value; } }

        static void EnsurePoller()
        {
            if (active != null) return;
            var go = new GameObject("LeanTouch");
            go.hideFlags = HideFlags.HideAndDontSave;
            DontDestroyOnLoad(go);
            go.AddComponent<LeanTouch>();
        }

        void OnEnable() { if (active == null) active = this; }
        void OnDisable()
        {
            if (active != this) return;
            active = null;
            Fingers.Clear();
        }

        void Update() { if (active == this) Poll(); }

        // Per finger and frame: Down when it goes down, Drag while held and moved, Up when released, then Tap.
        static void Poll()
        {
            var seen = new HashSet<int>();
            if (Input.touchCount > 0)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch t = Input.GetTouch(i);
                    seen.Add(t.fingerId);
                    Track(t.fingerId, t.position, t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
                }
            }
            else if (Input.GetMouseButton(0))
            {
                seen.Add(0);
                Track(0, Input.mousePosition, false);
            }
            foreach (LeanFinger f in Fingers.ToArray())
                if (!seen.Contains(f.Index))
                {
                    if (f.Index == 0 && Input.touchCount == 0) f.Move(Input.mousePosition);
                    Release(f);
                }
            foreach (LeanFinger f in Fingers) f.Age += Time.unscaledDeltaTime;
        }

        static void Track(int index, Vector2 position, bool released)
        {
            LeanFinger f = Fingers.Find(x => x.Index == index);
            if (f == null)
            {
                f = new LeanFinger(index, position);
                Fingers.Add(f);
                down?.Invoke(f);
            }
            else if (f.Move(position) && !released) drag?.Invoke(f);
            if (released) Release(f);
        }

        static void Release(LeanFinger f)
        {
            Fingers.Remove(f);
            f.Set = false;
            up?.Invoke(f);
            if (f.Age <= TapThreshold && (f.ScreenPosition - f.StartScreenPosition).sqrMagnitude <= SwipeThreshold * SwipeThreshold) tap?.Invoke(f);
        }
    }

    public class LeanFinger
    {
        public int Index;
        public bool Set = true;
        public float Age;
        public Vector2 StartScreenPosition;
        public Vector2 LastScreenPosition;
        public Vector2 ScreenPosition;

        public LeanFinger(int index, Vector2 position)
        {
            Index = index;
            StartScreenPosition = LastScreenPosition = ScreenPosition = position;
        }

        internal bool Move(Vector2 position)
        {
            LastScreenPosition = ScreenPosition;
            ScreenPosition = position;
            return ScreenPosition.x != LastScreenPosition.x || ScreenPosition.y != LastScreenPosition.y;
        }

        // Over an active UI graphic that takes raycasts.
        public bool IsOverGui { get { return LeanGui.OverGraphic(ScreenPosition); } }

        // Over the project's full-screen input blocker (an active ScreenMask).
        public bool IsOverGui_Mask { get { return LeanGui.OverScreenMask(ScreenPosition); } }

        // The ray from the camera (null: Camera.main) through the finger.
        public Ray GetRay(Camera camera = null)
        {
            if (camera == null) camera = Camera.main;
            if (camera == null) { Debug.LogError("LeanFinger.GetRay: no camera"); return default(Ray); }
            return camera.ScreenPointToRay(ScreenPosition);
        }
    }
}
