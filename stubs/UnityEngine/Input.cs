// Part of the stand-in for the Unity engine: Input (mouse, keys, touches, location) as the host sets it, with per-frame "went down / went up".
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum LocationServiceStatus { Stopped = 0, Initializing = 1, Running = 2, Failed = 3 }

    public struct LocationInfo
    {
        internal LocationInfo(float latitude, float longitude, float altitude, double timestamp)
        {
            this.latitude = latitude; this.longitude = longitude; this.altitude = altitude; this.timestamp = timestamp;
        }
        public float latitude { get; }
        public float longitude { get; }
        public float altitude { get; }
        public double timestamp { get; }
    }

    /// No device here: by default location is not enabled by the user. The host plays the device with SetStandIn.
    public class LocationService
    {
        bool _enabledByUser, _fails;
        LocationInfo _data;
        public bool isEnabledByUser { get { return _enabledByUser; } }
        public LocationServiceStatus status { get; private set; }
        public LocationInfo lastData
        {
            get
            {
                if (status != LocationServiceStatus.Running) Debug.Log("Location service updates are not enabled. Check LocationService.status before querying last location.");
                return status == LocationServiceStatus.Running ? _data : default(LocationInfo);
            }
        }
        public void Start() { Start(10f, 10f); }
        public void Start(float desiredAccuracyInMeters) { Start(desiredAccuracyInMeters, 10f); }
        public void Start(float desiredAccuracyInMeters, float updateDistanceInMeters)
        {
            status = !_enabledByUser || _fails ? LocationServiceStatus.Failed : LocationServiceStatus.Running;
        }
        public void Stop() { status = LocationServiceStatus.Stopped; }

        /// Stand-in only: the device's answer. When enabled and not failing, Start() runs at once and lastData is this fix.
        public void SetStandIn(bool enabledByUser, float latitude, float longitude, float altitude = 0f, bool fails = false)
        {
            _enabledByUser = enabledByUser;
            _fails = fails;
            _data = new LocationInfo(latitude, longitude, altitude, (DateTime.UtcNow - DateTime.UnixEpoch).TotalSeconds);
            if (status == LocationServiceStatus.Running && (!enabledByUser || fails)) status = LocationServiceStatus.Failed;
        }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> wentDown = new HashSet<KeyCode>(), wentUp = new HashSet<KeyCode>();
        static HashSet<KeyCode> downThisFrame = new HashSet<KeyCode>(), upThisFrame = new HashSet<KeyCode>();
        static Touch[] _touches = new Touch[0];
        static readonly LocationService _location = new LocationService();

        public static Vector3 mousePosition { get; private set; }
        public static LocationService location { get { return _location; } }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return downThisFrame.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return upThisFrame.Contains(key); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

        public static int touchCount { get { return _touches.Length; } }
        public static Touch[] touches { get { return (Touch[])_touches.Clone(); } }
        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= _touches.Length) throw new ArgumentException("Index out of bounds.");
            return _touches[index];
        }

        /// Stand-in only: a key (or KeyCode.Mouse0..2) goes down or up; GetKeyDown/Up see it in the next frame.
        public static void SetKey(KeyCode key, bool down)
        {
            if (down ? held.Add(key) : held.Remove(key)) (down ? wentDown : wentUp).Add(key);
        }
        /// Stand-in only: the mouse moves to position; the left button is down or up.
        public static void SetMouse(Vector2 position, bool down) { SetMouse(position); SetKey(KeyCode.Mouse0, down); }
        /// Stand-in only: the mouse moves to position, the buttons unchanged.
        public static void SetMouse(Vector2 position) { mousePosition = new Vector3(position.x, position.y, 0f); }
        /// Stand-in only: a mouse button (0 left, 1 right, 2 middle) goes down or up.
        public static void SetMouseButton(int button, bool down) { SetKey(KeyCode.Mouse0 + button, down); }
        /// Stand-in only: the touches of this moment, as the device reports them (phases as given).
        public static void SetTouches(params Touch[] touches) { _touches = (Touch[])(touches ?? new Touch[0]).Clone(); }
        /// Stand-in only: nothing held, no touches.
        public static void ResetAll()
        {
            held.Clear(); wentDown.Clear(); wentUp.Clear(); downThisFrame.Clear(); upThisFrame.Clear();
            _touches = new Touch[0];
            mousePosition = Vector3.zero;
        }

        /// At the start of each frame: what went down or up since the previous frame is what this frame sees.
        internal static void BeginFrame()
        {
            downThisFrame = wentDown; upThisFrame = wentUp;
            wentDown = new HashSet<KeyCode>(); wentUp = new HashSet<KeyCode>();
        }
    }
}
