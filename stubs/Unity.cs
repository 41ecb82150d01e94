// Stand-in for the Unity engine, the host of the game's scripts (a plain stand-in, not a rebuild): the
// types and members that src/ calls, and Player, the frame loop that runs the scripts as Unity does.
// The renderer's part, Graphics.Blit, logs the pass instead of drawing it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        readonly int id = ++count;
        internal bool destroyed;
        public string name;
        public HideFlags hideFlags;

        public int GetInstanceID() => id;

        // A destroyed object compares equal to null and is false, as in Unity.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !a && !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        /// <summary>
        /// Only marks the object as destroyed. Unity's DestroyImmediate also destroys a
        /// GameObject's components and removes it from the scene at once.
        /// </summary>
        public static void DestroyImmediate(Object o) => o.destroyed = true;
    }

    public enum HideFlags { HideAndDontSave }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        // A new object belongs to the active scene.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Player.objects.Add(this);
        }

        /// <summary>
        /// Only sets the flag. Unity also calls OnEnable or OnDisable on the object's components
        /// when its active state changes.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public Component AddComponent(Type type)
        {
            // Awake waits for the next Player.Frame here. Unity calls Awake during AddComponent
            // when the object is active.
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            // The name is copied once. In Unity a component's name is its GameObject's name, so
            // renaming either one renames both.
            component.name = name;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Vector3 eulerAngles;
    }

    public class Behaviour : Component
    {
        bool on = true;

        // Turning off a component that has run calls its OnDisable, as Unity does.
        public bool enabled
        {
            get => on;
            // Enabling never calls OnEnable here, unlike Unity.
            set
            {
                if (on && !value && awoken && gameObject.activeSelf) Player.Call(this, "OnDisable");
                on = value;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Player.StartCoroutine(this, routine);
    }

    public class Camera : Behaviour { }

    public class AudioSource : Behaviour
    {
        public bool mute;
    }

    public class ExecuteInEditMode : Attribute { }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored here. Unity adds the required component when this one is added.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public enum KeyCode { Space }

    // What the host fed in for this frame; Player clears it when the frame ends.
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static readonly HashSet<KeyCode> keysDown = new();
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static void Quit() => Player.quit = true;
    }

    // Kept for the run; a missing key reads 0.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    // Goes through the active platform, which a plug-in sets.
    public static class Social
    {
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
    }

    public static class SystemInfo
    {
        public static bool supportsImageEffects => true;
    }

    public class Texture : Object { }

    public class RenderTexture : Texture { }

    public class Shader : Object
    {
        /// <summary>
        /// Always true in this stub, whereas in Unity it depends on the graphics hardware.
        /// </summary>
        public bool isSupported => true;
    }

    public class Material : Object
    {
        public readonly Shader shader;
        internal readonly Dictionary<string, object> values = new();
        public Material(Shader shader) => this.shader = shader;
        public void SetTexture(string property, Texture texture) => values[property] = texture?.name;
        public void SetFloat(string property, float value) => values[property] = value;
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture destination, Material material) =>
            Debug.Log($"Blit {source.name} to {destination.name} through material {material.GetInstanceID()} ({material.shader.name}): "
                + string.Join(", ", material.values.Select(v => v.Key + "=" + v.Value)));
    }

    /// <summary>
    /// The player: the build order that the host gives, the active scene's objects, and the frame loop.
    /// </summary>
    public static class Player
    {
        public static readonly List<(string name, Action build)> scenes = new();
        public static readonly List<GameObject> objects = new();
        public static int active = -1;
        public static bool quit;
        internal static int? pending;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wait;
        }

        static readonly List<Routine> routines = new();
        static readonly RenderTexture image = new() { name = "camera image" }, screen = new() { name = "screen" };

        /// <summary>One frame of the given seconds, times Time.timeScale.</summary>
        public static void Frame(float seconds = 1f / 60)
        {
            if (pending is int next)
            {
                pending = null;
                if (next < 0 || next >= scenes.Count)
                {
                    Debug.Log("Scene " + next + " is not in the build");
                }
                else
                {
                    foreach (var c in Running().Where(On)) Call(c, "OnDisable");
                    foreach (var o in objects)
                    {
                        Object.DestroyImmediate(o);
                        o.components.ForEach(Object.DestroyImmediate);
                    }
                    objects.Clear();
                    active = next;
                    scenes[next].build();
                }
            }
            Time.deltaTime = seconds * Time.timeScale;
            foreach (var c in Running()) if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
            foreach (var c in Running()) if (!c.started && On(c)) { c.started = true; Call(c, "Start"); }
            foreach (var c in Running()) if (On(c)) Call(c, "Update");
            // Frame times are floats, so a wait may end a rounding error short of its seconds.
            foreach (var r in routines.ToArray())
            {
                // Only a destroyed owner ends a routine here. Unity also stops a behaviour's
                // coroutines when its GameObject is deactivated.
                if (!r.owner) routines.Remove(r);
                else if ((r.wait -= Time.deltaTime) <= 1e-4f) Step(r);
            }
            foreach (var camera in Running().OfType<Camera>().Where(On))
                foreach (var c in camera.gameObject.components.Where(On)) Call(c, "OnRenderImage", image, screen);
            Input.touches = new Touch[0];
            Input.keysDown.Clear();
        }

        static Component[] Running() => objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToArray();

        static bool On(Component c) => c is not Behaviour b || b.enabled;

        // Found by name as Unity finds them, private ones included.
        internal static void Call(Component c, string method, params object[] args) =>
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps) => Step(new Routine { owner = owner, steps = steps });

        // Runs a routine to its next yield, and keeps it while it has one.
        static void Step(Routine r)
        {
            routines.Remove(r);
            if (!r.steps.MoveNext()) return;
            r.wait = (r.steps.Current as WaitForSeconds)?.seconds ?? 0;
            routines.Add(r);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    // A scene loads on the frame after LoadScene.
    public static class SceneManager
    {
        public static void LoadScene(string name) => Player.pending = Player.scenes.FindIndex(s => s.name == name);
        public static void LoadScene(int buildIndex) => Player.pending = buildIndex;
        public static Scene GetActiveScene() => new Scene { buildIndex = Player.active, name = Player.scenes[Player.active].name };
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        string userName { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
        void ShowAchievementsUI();
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
