// Stand-in for Unity's devices and screen: Input, Touch, Screen, Camera, Handheld, Physics2D and the
// renderers. Plain values that callers can set and read; no device, renderer or physics runs here.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, UpArrow = 273, DownArrow, RightArrow, LeftArrow, F3 = 284, Mouse0 = 323, Mouse1, Mouse2 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        /// <summary>Keys held, and keys pressed or released this frame: set by tests or the host.</summary>
        public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>(), Pressed = new HashSet<KeyCode>(), Released = new HashSet<KeyCode>();
        public static readonly List<Touch> Touches = new List<Touch>();
        public static bool multiTouchEnabled { get; set; } = true;
        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }
        public static Gyroscope gyro { get; } = new Gyroscope();
        public static int touchCount => Touches.Count;
        public static Touch[] touches => Touches.ToArray();
        public static bool GetKey(KeyCode key) => Held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Pressed.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Released.Contains(key);
        public static bool GetMouseButton(int button) => Held.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => Pressed.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => Released.Contains(KeyCode.Mouse0 + button);
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed values that the caller may set; Unity reads them from the device's
        /// display.
        /// </summary>
        public static int width { get; set; } = 1334;
        public static int height { get; set; } = 750;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
    }


    public static class Handheld
    {
        /// <summary>
        /// This only writes a log line; no device vibrates.
        /// </summary>
        public static void Vibrate() => Debug.Log("Handheld.Vibrate");
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// If no camera is tagged MainCamera, this stub falls back to the first camera found, where
        /// Unity gives null.
        /// </summary>
        public static Camera main => FindObjectsOfType<Camera>() is Camera[] all && all.Length > 0 ? System.Array.Find(all, c => c.CompareTag("MainCamera")) ?? all[0] : null;
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public float aspect => (float)Screen.width / Screen.height;
        public float depth { get; set; }
        public Color backgroundColor { get; set; }
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        private float UnitsPerPixel => orthographicSize * 2f / Screen.height;
        /// <summary>
        /// The camera is taken as unrotated and orthographic, whatever orthographic says, and z
        /// passes through unchanged; Unity projects along the camera's view and reads z as the
        /// distance from it.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3((p.x - Screen.width / 2f) * UnitsPerPixel, (p.y - Screen.height / 2f) * UnitsPerPixel, p.z);
        public Vector3 WorldToScreenPoint(Vector3 p) { var d = p - transform.position; return new Vector3(d.x / UnitsPerPixel + Screen.width / 2f, d.y / UnitsPerPixel + Screen.height / 2f, d.z); }
        public Vector3 ViewportToWorldPoint(Vector3 p) => ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z));
        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(p), transform.forward);
        /// <summary>
        /// Nothing is drawn.
        /// </summary>
        public void Render() { }
    }

    public struct Ray
    {
        public Vector3 origin { get; set; }
        public Vector3 direction { get; set; }
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
        public Material[] materials { get; set; } = new Material[0];
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        /// <summary>
        /// This is a zero-size box at the object's position, where Unity's bounds enclose the drawn
        /// geometry.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public Vector2 size { get; set; }
    }

    public class MeshRenderer : Renderer { }
    public class MeshFilter : Component { }
    public class Gyroscope { public bool enabled { get; set; } }
    public static class QualitySettings { public static int vSyncCount { get; set; } }
}
