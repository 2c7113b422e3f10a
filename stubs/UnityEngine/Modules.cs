// A stand-in for the Unity engine, not the engine itself: time, input, camera, animation, sound,
// physics bodies, saved settings, the application, UI text, scene loading and pointer events, as
// far as the game's scripts call them. There is no renderer: the host prints what would be seen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Each engine step is one frame of 0.02 s.</summary>
    public static class Time
    {
        public static float deltaTime = 0.02f;
        public static float fixedDeltaTime = 0.02f;
        public static float time;
    }

    /// <summary>Keys and the left mouse button as the host sets them for the coming frames.</summary>
    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), heldBefore = new HashSet<string>();
        static bool mouseHeld;

        public static Vector3 mousePosition { get; private set; }

        public static void SetKey(string name, bool down)
        {
            if (down) held.Add(name);
            else held.Remove(name);
        }

        public static void SetMouse(bool down, Vector3 position)
        {
            mouseHeld = down;
            mousePosition = position;
        }

        public static bool GetKey(string name) { return held.Contains(name); }
        public static bool GetKeyUp(string name) { return heldBefore.Contains(name) && !held.Contains(name); }
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }

        public static float GetAxis(string axisName)
        {
            string[] keys = axisName == "Horizontal" ? new[] { "d", "a" } : new[] { "w", "s" };
            return (GetKey(keys[0]) ? 1 : 0) - (GetKey(keys[1]) ? 1 : 0);
        }

        internal static void EndFrame()
        {
            heldBefore.Clear();
            heldBefore.UnionWith(held);
        }
    }

    /// <summary>An orthographic camera of size 5 at z -10, centred on the origin, over a 1280x720 screen.</summary>
    public class Camera : Behaviour
    {
        public static Camera main = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            const float unitsPerPixel = 10f / 720;
            return new Vector3((position.x - 640) * unitsPerPixel, (position.y - 360) * unitsPerPixel, position.z - 10);
        }
    }

    /// <summary>Has no clips: it keeps the parameters set on it, for the host to show.</summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, string> parameters = new Dictionary<string, string>();

        public void SetTrigger(string name) { parameters[name] = "trigger"; }
        public void SetBool(string name, bool value) { parameters[name] = value.ToString(); }
        public void SetInteger(string name, int value) { parameters[name] = value.ToString(); }
    }

    /// <summary>Plays a blank clip: silent, but playing until the clip's length has passed.</summary>
    public class AudioSource : Behaviour
    {
        public float clipLength = 0.5f;
        internal float left;

        public bool isPlaying { get { return left > 0.0001f; } }
        public void Play() { left = clipLength; }
    }

    public enum ForceMode { VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>VelocityChange, the one mode here, adds the force to the velocity whatever the mass.</summary>
        public void AddForce(Vector3 force, ForceMode mode) { velocity += force; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    /// <summary>A box around the object's position, acting as a trigger.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Kept in a file, so the values last from one start of the program to the next.</summary>
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".catch-food-prefs");

        static Dictionary<string, int> Read()
        {
            if (!File.Exists(path)) return new Dictionary<string, int>();
            return File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));
        }

        public static int GetInt(string key) { return Read().TryGetValue(key, out int value) ? value : 0; }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> values = Read();
            values[key] = value;
            File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Application
    {
        public static void Quit() { Engine.Quit = true; }

        /// <summary>There is no browser here: the stand-in prints the address it would open.</summary>
        public static void OpenURL(string url) { Console.WriteLine("Browser stand-in opens " + url); }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The load completes at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { Engine.pending = sceneName; }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
