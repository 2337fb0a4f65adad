// Stand-in for the Unity engine (namespace UnityEngine), which cannot be had here. It holds the
// types and members that the scripts in src/ call, and the host's workings that they rest on: one
// static scene of GameObjects with components, and a player loop that PlayerLoop.Run advances in
// fixed frames. The host hands in taps, drags, trigger contacts and button presses with
// GameObject.SendMessage. Nothing is rendered and no sound is played; a child's world position is
// its parent's position plus its own local one (rotation and scale are not composed).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F2}, {1:F2}, {2:F2}, {3:F2})", r, g, b, a);
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    /// <summary>
    /// Only Escape is defined here, whereas Unity's KeyCode has a member for every key, so a key
    /// command accepts no other name.
    /// </summary>
    public enum KeyCode { Escape }

    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Removes the object at the end of the frame.</summary>
        public static void Destroy(Object obj) { PlayerLoop.toDestroy.Add(obj); }

        /// <summary>There is one scene, so everything is kept.</summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static Object FindObjectOfType(Type type) =>
            PlayerLoop.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object =>
            PlayerLoop.objects.Where(g => includeInactive ? !g.inPrefab : g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

        /// <summary>
        /// Copies the whole hierarchy with its components' public field values; a reference that lands
        /// inside the copied hierarchy points at its copy, as for a prefab.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject root = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(root, null, map);
            copy.name = root.name + "(Clone)";
            // Only public fields are copied, whereas Unity's Instantiate also copies private
            // fields marked SerializeField; such private state starts at its default in a clone
            // here.
            foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component).ToList())
                foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    field.SetValue(pair.Value, MapValue(field.GetValue(pair.Key), map));
            foreach (GameObject g in copy.Tree())
                if (g.activeInHierarchy) g.Activated(true);
            return (T)map[original];
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name, original.transform.GetType());
            copy.activeSelf = original.activeSelf;
            copy.transform.parentTransform = parent;
            parent?.children.Add(copy.transform);
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components.Skip(1))
            {
                var added = (Component)Activator.CreateInstance(c.GetType());
                added.owner = copy;
                copy.components.Add(added);
                map[c] = added;
            }
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        static object MapValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj)
                return map.TryGetValue(obj, out Object copy) ? copy : obj;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(MapValue(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(MapValue(item, map));
                return copy;
            }
            return value;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        /// <summary>Stand-in only: marks a root built as a prefab, outside the scene.</summary>
        public bool isPrefab;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            AddComponent(components.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform));
            foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                AddComponent(type);
            PlayerLoop.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null ? !isPrefab : transform.parent.gameObject.activeInHierarchy);
        internal bool inPrefab => transform.parent == null ? isPrefab : transform.parent.gameObject.inPrefab;

        /// <summary>
        /// Matches the whole name only, whereas Unity's GameObject.Find also takes a path such as
        /// Parent/Child.
        /// </summary>
        public static GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.owner = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy)
                behaviour.Wake();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>Turns the whole hierarchy on or off, with OnEnable and OnDisable.</summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            List<GameObject> tree = Tree();
            bool[] before = tree.Select(g => g.activeInHierarchy).ToArray();
            activeSelf = value;
            for (int i = 0; i < tree.Count; i++)
                if (tree[i].activeInHierarchy != before[i]) tree[i].Activated(!before[i]);
        }

        /// <summary>Calls the method on each script of this object, public or not.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                received |= behaviour.Call(methodName, value, out object _);
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        internal List<GameObject> Tree()
        {
            var tree = new List<GameObject> { this };
            foreach (Transform child in transform.children) tree.AddRange(child.gameObject.Tree());
            return tree;
        }

        internal void Activated(bool on)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                if (on) behaviour.Wake();
                else
                {
                    PlayerLoop.routines.RemoveAll(r => r.owner == behaviour);
                    if (behaviour.enabled) behaviour.Call("OnDisable", null, out object _);
                }
            }
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }

        public T GetComponent<T>() => owner.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here: setting it calls neither OnEnable nor OnDisable, unlike Unity's
        /// enabled property, which calls them.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal bool live => !destroyed && enabled && gameObject.activeInHierarchy;

        public static void print(object message) { Debug.Log(message); }

        /// <summary>Runs the named coroutine up to its first yield; it stops if the object goes inactive.</summary>
        public void StartCoroutine(string methodName, object value = null)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return;
            }
            Call(methodName, value, out object routine);
            PlayerLoop.Resume(new PlayerLoop.Routine { owner = this, steps = (IEnumerator)routine });
        }

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.invokes.Add(new PlayerLoop.Routine { owner = this, method = methodName, at = PlayerLoop.time + time });
        }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake", null, out object _);
            }
            if (enabled) Call("OnEnable", null, out object _);
        }

        internal bool Call(string methodName, object value, out object result)
        {
            result = null;
            MethodInfo method = null;
            for (Type type = GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
            if (method == null) return false;
            try
            {
                result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition, localScale = Vector3.one, eulerAngles;
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 kept = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = kept;
            }
        }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) { eulerAngles += new Vector3(xAngle, yAngle, zAngle); }
    }

    public class RectTransform : Transform { }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        /// <summary>
        /// The size is just the local scale, whereas Unity derives renderer bounds from the sprite
        /// and the world transform.
        /// </summary>
        public Bounds bounds => new Bounds { size = transform.localScale };
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { }

    /// <summary>Falls under gravity when not kinematic; it collides with nothing.</summary>
    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public bool isKinematic;
        float velocityY;

        internal void Fall(float deltaTime)
        {
            if (isKinematic) return;
            velocityY -= 9.81f * gravityScale * deltaTime;
            transform.position += new Vector3(0, velocityY * deltaTime, 0);
        }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
    }

    public class AudioClip : Object { }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>Plays nothing; isPlaying follows Play and Stop.</summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Debug.Log("[sound] " + (clip == null ? "null" : clip.name) + (AudioListener.volume == 0 ? " (muted)" : ""));
        }
    }

    /// <summary>An orthographic camera on a 720 by 1280 pixel screen, 100 pixels to the unit.</summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// Gives the first enabled camera on an active object, whereas Unity's Camera.main returns
        /// a camera tagged MainCamera.
        /// </summary>
        public static Camera main => FindObjectsOfType<Camera>(false).FirstOrDefault(c => c.enabled);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(360 + d.x * 100, 640 + d.y * 100, d.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            transform.position + new Vector3((position.x - 360) / 100, (position.y - 640) / 100, position.z);
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Resources
    {
        /// <summary>Loads Resources/PATH.png shipped beside the build, else returns null.</summary>
        public static Object Load(string path, Type systemTypeInstance) =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Sprite { name = path } : null;
    }

    public static class Input
    {
        /// <summary>Set by the host.</summary>
        public static Vector3 mousePosition;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        /// <summary>Stand-in only: the key is down during the next frame.</summary>
        public static void PressKey(KeyCode key) { keysDown.Add(key); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        internal static float deltaTime;
    }

    public static class Application
    {
        /// <summary>Stand-in only: set by Quit, and it ends PlayerLoop.Run.</summary>
        public static bool hasQuit;

        public static void Quit() { hasQuit = true; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// Stand-in only: the one scene and the player loop. Each frame runs Start where it is due, then
    /// Update, falling bodies, due Invokes and coroutines, and last the objects destroyed in it.
    /// </summary>
    public static class PlayerLoop
    {
        public const float frameTime = 0.02f;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public string method;
            public double at;
            public long frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>(), invokes = new List<Routine>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static double time;
        static long frame;

        /// <summary>Empties the scene: every object is destroyed, and time, input and volume start anew.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            toDestroy.Clear();
            Input.keysDown.Clear();
            Input.mousePosition = Vector3.zero;
            time = 0;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Application.hasQuit = false;
        }

        /// <summary>Runs the frames that fill the span of time, or until Application.Quit.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0 && !Application.hasQuit; i--)
                Frame();
        }

        static void Frame()
        {
            frame++;
            Time.deltaTime = frameTime * Time.timeScale;
            time += Time.deltaTime;
            List<MonoBehaviour> behaviours = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
                if (b.live)
                {
                    b.started = true;
                    b.Call("Start", null, out object _);
                }
            foreach (MonoBehaviour b in behaviours)
                if (b.started && b.live) b.Call("Update", null, out object _);
            // Bodies fall once per frame after Update, whereas Unity steps 2D physics in its
            // fixed-step loop before Update.
            foreach (Rigidbody2D body in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Rigidbody2D>().ToList())
                body.Fall(Time.deltaTime);
            foreach (Routine due in invokes.Where(r => r.at <= time + 1e-6).ToList())
            {
                invokes.Remove(due);
                if (!due.owner.destroyed) due.owner.Call(due.method, null, out object _);
            }
            foreach (Routine due in routines.Where(r => r.frame < frame && r.at <= time + 1e-6).ToList())
                if (routines.Remove(due)) Resume(due);
            Input.keysDown.Clear();
            foreach (Object obj in toDestroy.ToList()) Remove(obj);
            toDestroy.Clear();
        }

        internal static void Resume(Routine routine)
        {
            // A step that turned its own object off ends the coroutine, as any turning off does.
            if (!routine.steps.MoveNext() || !routine.owner.gameObject.activeInHierarchy) return;
            routine.frame = frame;
            // Only WaitForSeconds delays a coroutine here; any other yielded value resumes on the
            // next frame, whereas Unity waits on other yield instructions according to their type.
            routine.at = routine.steps.Current is WaitForSeconds wait ? time + wait.seconds : 0;
            routines.Add(routine);
        }

        internal static void Remove(Object obj)
        {
            if (obj.destroyed) return;
            // A removed component gets neither OnDisable nor OnDestroy, and no removed object's
            // scripts get OnDestroy, unlike Unity, which calls OnDestroy on each destroyed script.
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                routines.RemoveAll(r => r.owner == component);
                component.destroyed = true;
                return;
            }
            var gameObject = (GameObject)obj;
            List<GameObject> tree = gameObject.Tree();
            foreach (GameObject g in tree.Where(g => g.activeInHierarchy).ToList())
                g.Activated(false);
            foreach (GameObject g in tree)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
                objects.Remove(g);
            }
            gameObject.transform.parent?.children.Remove(gameObject.transform);
        }
    }
}
