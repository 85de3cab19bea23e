// Stand-in for the Unity engine (UnityEngine): the built-in components this project's scripts
// use (camera, renderers, sound, particles, 2D colliders), and its static services (time, input,
// random numbers, the log, the screen). Sprites and sounds are blank. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main =>
            Array.Find(GameObject.FindGameObjectsWithTag("MainCamera"), go => go.GetComponent<Camera>() != null)?.GetComponent<Camera>();

        private float UnitsPerPixel => 2f * orthographicSize / Screen.height;

        /// <summary>
        /// Always maps as an orthographic camera of size orthographicSize, unlike Unity, where a
        /// new camera is perspective by default and the mapping depends on the projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 screen) => new Vector3(
            transform.position.x + (screen.x - Screen.width / 2f) * UnitsPerPixel,
            transform.position.y + (screen.y - Screen.height / 2f) * UnitsPerPixel,
            transform.position.z + screen.z);

        public Vector3 WorldToScreenPoint(Vector3 world) => new Vector3(
            Screen.width / 2f + (world.x - transform.position.x) / UnitsPerPixel,
            Screen.height / 2f + (world.y - transform.position.y) / UnitsPerPixel,
            world.z - transform.position.z);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080, unlike Unity, which reports the current window size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>A blank sprite of one unit square; only its name and size mean anything.</summary>
    public class Sprite : Object
    {
        /// <summary>
        /// Every sprite is one unit square, unlike Unity, where bounds come from the texture and
        /// its pixels per unit.
        /// </summary>
        public Bounds bounds = new Bounds { size = Vector3.one };
    }

    public class LineRenderer : Renderer
    {
        private Vector3[] positions = new Vector3[0];
        public float startWidth, endWidth;
        public Color startColor, endColor;

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    /// <summary>Keeps its clip and volume; playing makes no sound.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        public void Play()
        {
        }
    }

    public class AudioClip : Object
    {
    }

    public class ParticleSystem : Component
    {
        public float duration;
        public float startLifetime;
    }

    public class Collider2D : Behaviour
    {
        internal virtual bool Contains(Vector2 point) => false;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool Contains(Vector2 point)
        {
            float dx = point.x - transform.position.x, dy = point.y - transform.position.y;
            return dx * dx + dy * dy <= radius * radius;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>With a zero direction: the collider under the point, the nearest one if several.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float best = float.MaxValue;
            foreach (GameObject go in Engine.objects.ToArray())
            {
                Collider2D collider = go.GetComponent<Collider2D>();
                if (collider == null || !collider.enabled || !go.activeInHierarchy || !collider.Contains(origin)) continue;
                Vector2 centre = go.transform.position;
                float distance = (centre.x - origin.x) * (centre.x - origin.x) + (centre.y - origin.y) * (centre.y - origin.y);
                if (distance < best)
                {
                    best = distance;
                    hit.collider = collider;
                }
            }
            return hit;
        }
    }

    public static class Time
    {
        /// <summary>Every frame is this long, so runs repeat.</summary>
        public const float frameStep = 1f / 30f;
        public static float deltaTime => frameStep;
        public static float time => Engine.frame * frameStep;
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only these keys exist, unlike Unity's full KeyCode list.
        /// </summary>
        None, A, B, D, M, S, Space, Escape, UpArrow, DownArrow, LeftArrow, RightArrow
    }

    /// <summary>The input of the frame that runs now, as Engine.Frame was given it.</summary>
    public static class Input
    {
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        internal static int mouseButtonDown = -1;
        public static Vector3 mousePosition { get; internal set; }
        public static Vector2 mouseScrollDelta { get; internal set; }

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetKey(KeyCode key) => keysHeld.Contains(key) || keysDown.Contains(key);
        public static bool GetMouseButtonDown(int button) => mouseButtonDown == button;
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive <= minInclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);

        /// <summary>The maximum is included.</summary>
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (maxInclusive - minInclusive) * generator.Next(0, (1 << 24) + 1) / (1 << 24);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        /// <summary>
        /// Only sets the flag that Program's input loop reads, where Unity ends the player.
        /// </summary>
        public static void Quit() => Engine.quitRequested = true;
    }
}
