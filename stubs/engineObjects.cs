// Engine stand-in: objects, components, transforms and the engine services that the scripts call, in memory, with no rendering, physics or audio.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aIsNull = a is null || a.destroyed, bIsNull = b is null || b.destroyed;
            return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o && this == o; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        // Copies the object, its children and its components with their field values; references
        // inside the copied tree point to the copies. The copy is in the scene and wakes at once.
        public static Object Instantiate(Object original)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = ((GameObject)original).copyTree(copies);
            copy.name = original.name + "(Clone)";
            foreach (Object part in copies.Values)
            {
                if (!(part is MonoBehaviour)) continue;
                for (Type type = part.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Only references held directly in a field are remapped; ones inside an
                        // array or list still point at the original tree, whereas Unity remaps
                        // those too.
                        if (field.GetValue(part) is Object value && copies.TryGetValue(value, out Object mapped))
                            field.SetValue(part, mapped);
                    }
                }
            }
            copy.wake();
            return copies[original];
        }

        // Destroyed at the end of the frame.
        public static void Destroy(Object obj) { Engine.toDestroy.Add((GameObject)obj); }

        public static void DestroyImmediate(Object obj) { ((GameObject)obj).destroyNow(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.live.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent is null ? !isPrefab : transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// No OnEnable or OnDisable is called here, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            wake();
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found) return found;
            return default(T);
        }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            wake();
            return component;
        }

        // Awake for every script of the tree that is now active in the hierarchy and not yet awake.
        internal void wake()
        {
            if (!activeInHierarchy) return;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                if (script.awoken) continue;
                script.awoken = true;
                Engine.call(script, "Awake");
            }
            foreach (Transform child in transform.children.ToList())
                child.gameObject.wake();
        }

        internal GameObject copyTree(Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name);
            copy.active = active;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            copies[this] = copy;
            copies[transform] = copy.transform;
            foreach (Component component in components.Skip(1))
            {
                Component part = component.copy();
                part.gameObject = copy;
                copy.components.Add(part);
                copies[component] = part;
            }
            foreach (Transform child in transform.children)
                child.gameObject.copyTree(copies).transform.attach(copy.transform);
            return copy;
        }

        internal void destroyNow()
        {
            if (destroyed) return;
            transform.attach(null);
            markDestroyed();
        }

        void markDestroyed()
        {
            destroyed = true;
            Engine.live.Remove(this);
            foreach (Component component in components) component.destroyed = true;
            foreach (Transform child in transform.children) child.gameObject.markDestroyed();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        /// <summary>
        /// This makes a shallow copy of every field, private and unserialized ones included, and
        /// shares arrays with the original; Unity copies serialized fields only and gives the clone
        /// its own arrays.
        /// </summary>
        internal virtual Component copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public static void print(object message) { Console.WriteLine(message); }
        internal override Component copy()
        {
            var script = (MonoBehaviour)base.copy();
            script.awoken = script.started = false;
            return script;
        }
    }

    public sealed class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 lossyScale { get { return parent is null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

        public Quaternion rotation
        {
            get { return parent is null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 position
        {
            get { return parent is null ? localPosition : parent.transformPoint(localPosition); }
            set { localPosition = parent is null ? value : divide(Quaternion.Inverse(parent.rotation) * (value - parent.position), parent.lossyScale); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        // Setting the parent keeps the world position, rotation and scale.
        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position, worldScale = lossyScale;
            Quaternion worldRotation = rotation;
            attach(newParent);
            position = worldPosition;
            rotation = worldRotation;
            localScale = newParent is null ? worldScale : divide(worldScale, newParent.lossyScale);
            gameObject.wake();
        }

        internal void attach(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        // A direct child by name; the empty name finds this transform itself.
        public Transform Find(string name)
        {
            // Slashes are not walked as a path, unlike in Unity's Find: the whole string is
            // matched against the names of direct children.
            if (name == "") return this;
            return children.FirstOrDefault(child => child.name == name);
        }

        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }

        static Vector3 divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
        }

        // The world box of a local rectangle under this transform.
        internal Bounds worldBox(Bounds local)
        {
            Vector3 low = local.min, high = local.max;
            var corners = new[] { low, new Vector3(low.x, high.y, low.z), new Vector3(high.x, low.y, low.z), high }
                .Select(transformPoint).ToList();
            var min = new Vector3(corners.Min(c => c.x), corners.Min(c => c.y), corners.Min(c => c.z));
            var max = new Vector3(corners.Max(c => c.x), corners.Max(c => c.y), corners.Max(c => c.z));
            return new Bounds((min + max) * 0.5f, max - min);
        }

        Vector3 transformPoint(Vector3 local) { return position + rotation * Vector3.Scale(lossyScale, local); }
    }

    public sealed class Sprite : Object
    {
        public Bounds bounds { get; internal set; }
    }

    public sealed class Material
    {
        public Color color { get; set; } = Color.white;
    }

    public class Renderer : Component
    {
        public Material material { get; private set; } = new Material();
        public int sortingOrder { get; set; }

        // The world box of the sprite under the object's position, rotation and scale.
        public Bounds bounds
        {
            get
            {
                Sprite sprite = (this as SpriteRenderer)?.sprite;
                return transform.worldBox(sprite is null ? new Bounds() : sprite.bounds);
            }
        }

        internal override Component copy()
        {
            var renderer = (Renderer)base.copy();
            renderer.material = new Material { color = material.color };
            return renderer;
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    // A box sized to the object's sprite when there is one, else 1 by 1, moving with the object.
    public class Collider2D : Behaviour
    {
        public Bounds bounds
        {
            get
            {
                // The box is worked out from the current sprite on each call, so a later sprite
                // change resizes it, while a Unity BoxCollider2D keeps the size it took when it
                // was added.
                Sprite sprite = GetComponent<SpriteRenderer>()?.sprite;
                return transform.worldBox(sprite is null ? new Bounds(Vector3.zero, new Vector3(1f, 1f, 0f)) : sprite.bounds);
            }
        }
    }

    public sealed class BoxCollider2D : Collider2D { }

    public static class Physics2D
    {
        // The enabled colliders on active objects that hold the point.
        public static Collider2D[] OverlapPointAll(Vector2 point)
        {
            return Engine.live.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider2D>())
                .Where(c => c.enabled && c.bounds.Contains(new Vector3(point.x, point.y, c.bounds.center.z))).ToArray();
        }
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        public static Camera main
        {
            // Tags are ignored: the first enabled camera on an active object, in creation order,
            // wins, where Unity looks for the MainCamera tag.
            get { return Engine.live.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }

        // Screen origin bottom left; z is a distance from the camera.
        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            // Camera rotation and perspective are ignored here, unlike Unity. At 1920 by 1080 and
            // size 5 the view is 17.78 by 10 units, so screen (528, 216) seen from a camera at (0,
            // 0, -10) gives world x -4, y -3.
            float height = orthographicSize * 2f, width = height * Screen.width / Screen.height;
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (screen.x / Screen.width - 0.5f) * width, eye.y + (screen.y / Screen.height - 0.5f) * height, eye.z + screen.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            float height = orthographicSize * 2f, width = height * Screen.width / Screen.height;
            Vector3 eye = transform.position;
            return new Vector3(((world.x - eye.x) / width + 0.5f) * Screen.width, ((world.y - eye.y) / height + 0.5f) * Screen.height, world.z - eye.z);
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// No clip plays, so isPlaying stays true until Stop, while in Unity it turns false when
        /// the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; }
    }

    public sealed class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
        internal override Component copy()
        {
            var animator = (Animator)base.copy();
            animator.bools = new Dictionary<string, bool>(bools);
            return animator;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        /// <summary>
        /// Values are held in memory only and are gone when the process ends, where Unity keeps
        /// them between runs.
        /// </summary>
        public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Application
    {
        internal static string lastURL;
        // Opens nothing: records the address and prints it.
        public static void OpenURL(string url)
        {
            lastURL = url;
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public static class Input
    {
        internal static Vector3 pointer;
        internal static bool down, wasDown;
        public static Vector3 mousePosition { get { return pointer; } }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down && !wasDown; }
        public static bool GetMouseButton(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !down && wasDown; }
    }

    // The engine's own bookkeeping: the objects alive and the calls into scripts.
    static class Engine
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Calls a script's own Awake, Start or Update, private or not.
        internal static void call(MonoBehaviour script, string methodName)
        {
            Type type = script.GetType();
            if (!methods.TryGetValue((type, methodName), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                methods[(type, methodName)] = method;
            }
            try
            {
                method?.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string activeName, pendingName;

        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) { pendingName = sceneName; }
        public static Scene GetActiveScene() { return new Scene { name = activeName }; }
    }
}
