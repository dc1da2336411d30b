// Stand-in for the game engine's Input, Screen, Camera, Physics2D and BoxCollider2D: a touch on the
// screen, the orthographic camera that maps it into the world, and the ray that finds the collider
// under it. The start presses and releases the touch.
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        private static bool down;
        private static bool up;

        public static Vector3 mousePosition { get; set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }

        /// <summary>
        /// The finger touches the screen at that point; the next frame sees the press.
        /// </summary>
        public static void Press(Vector3 screenPosition)
        {
            mousePosition = screenPosition;
            down = true;
        }

        /// <summary>
        /// The finger leaves the screen at that point; the next frame sees the release.
        /// </summary>
        public static void Release(Vector3 screenPosition)
        {
            mousePosition = screenPosition;
            up = true;
        }

        internal static void EndFrame()
        {
            down = false;
            up = false;
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 720;
        public static int height { get; set; } = 1280;
    }

    /// <summary>
    /// An orthographic camera: orthographicSize is half the height of the world it sees.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 6.4f;

        public static Camera main
        {
            get { return (Camera)Object.FindObjectOfType(typeof(Camera)); }
        }

        private float UnitsPerPixel
        {
            get { return 2f * orthographicSize / Screen.height; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width / 2f) * UnitsPerPixel, c.y + (position.y - Screen.height / 2f) * UnitsPerPixel, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3((position.x - c.x) / UnitsPerPixel + Screen.width / 2f, (position.y - c.y) / UnitsPerPixel + Screen.height / 2f, 0);
        }
    }

    public class Collider2D : Behaviour
    {
    }

    /// <summary>
    /// A box of size, centred on the object and scaled with it.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Contains(Vector2 point)
        {
            Vector3 centre = transform.position;
            Vector3 scale = transform.lossyScale;
            return Mathf.Abs(point.x - centre.x) <= Mathf.Abs(size.x * scale.x) / 2f
                && Mathf.Abs(point.y - centre.y) <= Mathf.Abs(size.y * scale.y) / 2f;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
    }

    public static class Physics2D
    {
        /// <summary>
        /// With a zero direction, the ray finds the enabled collider of an active object that holds
        /// the origin.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            BoxCollider2D hit = Engine.Objects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<BoxCollider2D>())
                .FirstOrDefault(c => c.enabled && c.Contains(origin));
            return new RaycastHit2D { collider = hit, point = hit == null ? Vector2.zero : origin };
        }
    }
}
