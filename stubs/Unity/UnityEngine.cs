// Stand-in for Unity's UnityEngine namespace: Unity can't run here. It holds only the members
// that the built files call, plainly; real work only where a caller computes with the result.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace UnityEngine
{
    public enum HideFlags
    {
        None = 0,
        HideInInspector = 2,
        HideAndDontSave = 61,
    }

    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }
        public HideFlags hideFlags { get; set; }

        /// <summary>Destroys at once (Unity waits for the end of the frame): a component leaves its object, an object its parent.</summary>
        public static void Destroy(Object obj)
        {
            // Only this object's own components are marked destroyed and its child objects stay
            // alive, unlike Unity, which destroys the whole hierarchy under the object.
            if (obj is GameObject gameObject)
            {
                gameObject.transform.parent = null;
                foreach (var component in gameObject.components)
                {
                    component.destroyed = true;
                }
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
            if (obj != null)
            {
                obj.destroyed = true;
            }
        }

        public static void DestroyImmediate(Object obj) => Destroy(obj);

        /// <summary>
        /// Always null in this stub; Unity returns the first loaded active object of type T.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object => null;

        /// <summary>A new object of the same name, with its own transform; components and children are not copied.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is GameObject gameObject)
            {
                return new GameObject(gameObject.name) as T;
            }
            // A non-GameObject original comes back as the same instance in this stub, where Unity
            // returns a new clone.
            return original;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object obj) => obj != null;

        public override bool Equals(object other) => other is Object obj && this == obj;

        public override int GetHashCode() => base.GetHashCode();
    }

    public class ScriptableObject : Object
    {
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);

        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class Transform : Component, IEnumerable
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// position and localPosition are independent stored values here, as are rotation and
        /// localRotation; Unity derives one from the other through the parent chain.
        /// </summary>
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        /// <summary>Turns the transform so that its up axis points along the value.</summary>
        public Vector3 up
        {
            get => rotation * Vector3.up;
            set => rotation = Quaternion.FromToRotation(Vector3.up, value);
        }

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// worldPositionStays is ignored and no position changes; in Unity, true keeps the world
        /// position by recomputing the local values.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        /// <summary>
        /// Only direct children with exactly that name match; Unity's Transform.Find also accepts a
        /// slash-separated path to a deeper descendant.
        /// </summary>
        public Transform Find(string n) => children.Find(child => child.gameObject.name == n);

        /// <summary>
        /// Nothing in this stub sets hasChanged; Unity sets it to true whenever the transform
        /// changes.
        /// </summary>
        public bool hasChanged { get; set; }

        /// <summary>
        /// Built from the stored position and rotation with localScale only, so a scaled parent has
        /// no effect, unlike Unity.
        /// </summary>
        public Matrix4x4 localToWorldMatrix => Matrix4x4.TRS(position, rotation, localScale);

        /// <summary>The point in the transform's own space: unrotated and unscaled from its position.</summary>
        public Vector3 InverseTransformPoint(Vector3 point)
        {
            // Divides by localScale only, so a parent's scale is not undone as it is in Unity.
            var local = Quaternion.Inverse(rotation) * (point - position);
            return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4,
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Settable here and null until something sets it; Unity's Camera.main is read-only and
        /// finds the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get; set; }

        public RenderTexture targetTexture { get; set; }
        public float nearClipPlane { get; set; } = 0.3f;
        public float fieldOfView { get; set; } = 60;
        public Color backgroundColor { get; set; }
        public CameraClearFlags clearFlags { get; set; }

        /// <summary>The point in viewport space: x and y in [0, 1] across the view, z its depth along the camera's forward axis.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            var halfHeight = (float)Math.Tan(fieldOfView * Math.PI / 360) * local.z;
            var halfWidth = halfHeight * Screen.width / Screen.height;
            return new Vector3(0.5f + local.x / (2 * halfWidth), 0.5f + local.y / (2 * halfHeight), local.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var viewport = WorldToViewportPoint(position);
            return new Vector3(viewport.x * Screen.width, viewport.y * Screen.height, viewport.z);
        }

        /// <summary>
        /// Adding or removing a command buffer does nothing in this stub; in Unity the buffer then
        /// runs, or stops running, at that camera event.
        /// </summary>
        public void AddCommandBuffer(Rendering.CameraEvent evt, Rendering.CommandBuffer buffer)
        {
        }

        public void RemoveCommandBuffer(Rendering.CameraEvent evt, Rendering.CommandBuffer buffer)
        {
        }
    }

    public sealed class Coroutine
    {
    }

    public class AsyncOperation
    {
        internal Task task;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the coroutine at once, waiting on each operation it yields, to its end or to its first wait
        /// for a later frame or for time (yield null, WaitForSeconds): frames here don't resume coroutines.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                if (!(routine.Current is AsyncOperation operation))
                {
                    break;
                }
                operation.task.Wait();
            }
            return new Coroutine();
        }

        /// <summary>
        /// Does nothing here, since StartCoroutine has already run the routine as far as it goes;
        /// Unity stops the coroutine's further steps.
        /// </summary>
        public void StopCoroutine(Coroutine routine)
        {
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = Attach(new Transform());
            scene = SceneManagement.SceneManager.GetActiveScene();
            all.Add(this);
        }

        public static GameObject Find(string name) => all.FirstOrDefault(gameObject => gameObject && gameObject.name == name && gameObject.activeInHierarchy);

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            // Only a MeshFilter and a MeshRenderer are added; Unity's primitives also get a
            // collider.
            var primitive = new GameObject(type.ToString());
            primitive.AddComponent<MeshFilter>();
            primitive.AddComponent<MeshRenderer>();
            return primitive;
        }

        private static readonly List<GameObject> all = new List<GameObject>();

        public Transform transform { get; }
        public GameObject gameObject => this;
        public SceneManagement.Scene scene { get; }
        public int layer { get; set; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Neither OnEnable nor OnDisable is sent when the state changes, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => active = value;

        /// <summary>Adds the component and sends it Awake, then OnEnable, as the player does.</summary>
        public Component AddComponent(Type componentType) =>
            (Component)typeof(GameObject).GetMethod(nameof(AddComponent), Type.EmptyTypes).MakeGenericMethod(componentType).Invoke(this, null);

        /// <summary>
        /// RequireComponent attributes are not honoured, so required components are not added, and
        /// T needs a parameterless constructor; Unity adds required components automatically and
        /// creates components itself.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = Attach(new T());
            Send(component, "Awake");
            Send(component, "OnEnable");
            return component;
        }

        private T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>(bool includeInactive = false) => Below(includeInactive).OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Below(includeInactive).OfType<T>().ToArray();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var component = t.gameObject.GetComponent<T>();
                if (component != null)
                {
                    return component;
                }
            }
            return default;
        }

        private IEnumerable<Component> Below(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return Enumerable.Empty<Component>();
            }
            return components.Concat(transform.children.SelectMany(child => child.gameObject.Below(includeInactive)));
        }

        /// <summary>Calls the method of that name, if it has one, on each MonoBehaviour of the object.</summary>
        public void SendMessage(string methodName)
        {
            foreach (var component in components.ToArray())
            {
                Send(component, methodName);
            }
        }

        private static void Send(Component component, string methodName)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            // When no component has the method nothing is logged; Unity's SendMessage, with its
            // default RequireReceiver option, reports an error.
            for (var type = component.GetType(); type != null && component is MonoBehaviour; type = type.BaseType)
            {
                var method = type.GetMethod(methodName, flags | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(component, null);
                    return;
                }
            }
        }
    }

    public enum RuntimeInitializeLoadType
    {
        AfterSceneLoad = 0,
        BeforeSceneLoad = 1,
    }

    /// <summary>Marks a static method that the player runs at start.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
        public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType = RuntimeInitializeLoadType.AfterSceneLoad)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public sealed class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }

    public enum KeyCode
    {
        None = 0,
        A = 97,
        D = 100,
        E = 101,
        Q = 113,
        S = 115,
        W = 119,
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
    }

    /// <summary>Nobody types or clicks here: no key or button is down.</summary>
    public static class Input
    {
        public static Vector3 mousePosition => Vector3.zero;

        public static bool GetKey(KeyCode key) => false;

        public static bool GetKeyDown(KeyCode key) => false;

        public static bool GetKeyUp(KeyCode key) => false;

        public static bool GetMouseButton(int button) => false;

        public static bool GetMouseButtonDown(int button) => false;
    }

    public static class Time
    {
        private static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

        /// <summary>
        /// deltaTime stays at one sixtieth of a second unless set, and nothing advances frameCount;
        /// in Unity both are read-only and follow the real frames.
        /// </summary>
        public static float deltaTime { get; set; } = 1 / 60f;
        public static int frameCount { get; set; }
        public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed, settable screen size; Unity's width and height are read-only and give the real
        /// window or display size.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
    }

    public struct LayerMask
    {
        private static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);

        public static string LayerToName(int layer) => layer >= 0 && layer < names.Length ? names[layer] : "";
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public float distance { get; set; }
    }

    /// <summary>No physics runs here: nothing is hit.</summary>
    public static class Physics
    {
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => new RaycastHit[0];
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>The project's Assets folder: the project is the current folder.</summary>
        public static string dataPath => System.IO.Path.Combine(Environment.CurrentDirectory, "Assets");
        public static bool isEditor { get; set; }
        public static bool isPlaying { get; set; }
        public static string unityVersion => "2021.3.0f1";

        /// <summary>
        /// Only prints the URL; Unity opens it with the system's browser or handler.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

        /// <summary>
        /// Only raises quitting and nothing stops running; Unity's player shuts down after
        /// quitting, and in the Editor the call is ignored.
        /// </summary>
        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);

        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);

        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
    }

    /// <summary>
    /// Values live only in memory and are lost when the process ends; Unity keeps them between
    /// runs.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public static string GetString(string key) => strings.TryGetValue(key, out var value) ? value : string.Empty;

        public static void SetString(string key, string value) => strings[key] = value;

        public static void DeleteAll() => strings.Clear();
    }

    public struct LocationInfo
    {
        public float latitude { get; set; }
        public float longitude { get; set; }
    }

    public struct Rect
    {
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Settable and unset until a caller sets it; Unity's is read-only and reports the graphics
        /// API in use.
        /// </summary>
        public static Rendering.GraphicsDeviceType graphicsDeviceType { get; set; }
        public static string operatingSystem => Environment.OSVersion.ToString();
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Newtonsoft.Json writes public properties as well as fields and skips private
        /// [SerializeField] fields; Unity's JsonUtility writes public and [SerializeField] fields
        /// but no properties.
        /// </summary>
        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj);

        /// <summary>Hands on to Newtonsoft.Json; empty text gives the default.</summary>
        public static T FromJson<T>(string json) => string.IsNullOrWhiteSpace(json) ? default : JsonConvert.DeserializeObject<T>(json);
    }

    public sealed class GUILayoutOption
    {
    }

    /// <summary>Each control writes a line naming it and its text; nobody presses a button here.</summary>
    public static class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options)
        {
            Console.WriteLine("Button " + text);
            return false;
        }

        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) => Button(text, options);

        public static void Label(Texture image, params GUILayoutOption[] options) => Console.WriteLine("Label " + image.name);

        public static GUILayoutOption Width(float width) => new GUILayoutOption();

        public static GUILayoutOption MaxHeight(float height) => new GUILayoutOption();

        public static GUILayoutOption ExpandWidth(bool expand) => new GUILayoutOption();
    }

    public static class Mathf
    {
        public static float Sqrt(float f) => (float)Math.Sqrt(f);

        public static float Abs(float f) => Math.Abs(f);

        public static float Pow(float f, float p) => (float)Math.Pow(f, p);

        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);

        public float this[int index] => index == 0 ? x : index == 1 ? y : index == 2 ? z : throw new IndexOutOfRangeException("Invalid Vector3 index!");

        public float magnitude => Mathf.Sqrt(Dot(this, this));

        public void Normalize() => this = normalized;
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);

        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        public static Vector3 Cross(Vector3 a, Vector3 b) =>
            new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        /// <summary>The angle in degrees between the two directions.</summary>
        public static float Angle(Vector3 from, Vector3 to)
        {
            float denominator = from.magnitude * to.magnitude;
            return denominator < 1e-15f ? 0 : (float)(Math.Acos(Math.Clamp(Dot(from, to) / denominator, -1, 1)) * 180 / Math.PI);
        }
    }

    public struct Vector4
    {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static implicit operator Vector3(Vector4 v) => new Vector3(v.x, v.y, v.z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        /// <summary>The rotation as angles in degrees about z, then x, then y.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                var n = new System.Numerics.Quaternion(x, y, z, w);
                var m = System.Numerics.Matrix4x4.CreateFromQuaternion(n);
                float ex = (float)Math.Asin(Math.Clamp(-m.M32, -1, 1));
                float ey = (float)Math.Atan2(m.M31, m.M33);
                float ez = (float)Math.Atan2(m.M12, m.M22);
                const float deg = (float)(180 / Math.PI);
                return new Vector3((ex * deg + 360) % 360, (ey * deg + 360) % 360, (ez * deg + 360) % 360);
            }
        }

        /// <summary>The rotation whose forward (z) axis is <paramref name="forward"/> and whose up (y) axis leans to <paramref name="upwards"/>.</summary>
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            var f = Normalize(forward);
            var r = Normalize(Cross(upwards, f));
            var u = Cross(f, r);
            // Rotation matrix with columns r, u, f, turned into a quaternion.
            float trace = r.x + u.y + f.z;
            if (trace > 0)
            {
                float s = Mathf.Sqrt(trace + 1) * 2;
                return new Quaternion { w = s / 4, x = (u.z - f.y) / s, y = (f.x - r.z) / s, z = (r.y - u.x) / s };
            }
            if (r.x > u.y && r.x > f.z)
            {
                float s = Mathf.Sqrt(1 + r.x - u.y - f.z) * 2;
                return new Quaternion { w = (u.z - f.y) / s, x = s / 4, y = (u.x + r.y) / s, z = (f.x + r.z) / s };
            }
            if (u.y > f.z)
            {
                float s = Mathf.Sqrt(1 + u.y - r.x - f.z) * 2;
                return new Quaternion { w = (f.x - r.z) / s, x = (u.x + r.y) / s, y = s / 4, z = (f.y + u.z) / s };
            }
            float t = Mathf.Sqrt(1 + f.z - r.x - u.y) * 2;
            return new Quaternion { w = (r.y - u.x) / t, x = (f.x + r.z) / t, y = (f.y + u.z) / t, z = t / 4 };
        }

        private static Vector3 Cross(Vector3 a, Vector3 b) => Vector3.Cross(a, b);

        private static Vector3 Normalize(Vector3 v) => v.normalized;

        public static Quaternion identity => new Quaternion { w = 1 };

        /// <summary>The rotation by <paramref name="angle"/> degrees about <paramref name="axis"/>.</summary>
        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            var half = angle * Math.PI / 360;
            var a = axis.normalized * (float)Math.Sin(half);
            return new Quaternion { x = a.x, y = a.y, z = a.z, w = (float)Math.Cos(half) };
        }

        /// <summary>The shortest rotation that turns <paramref name="from"/> to <paramref name="to"/>.</summary>
        public static Quaternion FromToRotation(Vector3 from, Vector3 to)
        {
            var axis = Vector3.Cross(from, to);
            if (axis.magnitude < 1e-6f)
            {
                axis = Vector3.Cross(from, Math.Abs(from.x) < 0.9f ? Vector3.right : Vector3.up);
            }
            return AngleAxis(Vector3.Angle(from, to), axis);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion
        {
            w = a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z,
            x = a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            y = a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            z = a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        };

        /// <summary>The point rotated by the rotation.</summary>
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            var t = 2 * Vector3.Cross(u, v);
            return v + q.w * t + Vector3.Cross(u, t);
        }

        public static bool operator ==(Quaternion a, Quaternion b) => Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w) > 1 - 1e-6f;
        public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);
        public override bool Equals(object other) => other is Quaternion q && this == q;
        public override int GetHashCode() => (x, y, z, w).GetHashCode();
    }

    public struct Matrix4x4
    {
        public float m00, m10, m20, m30, m01, m11, m21, m31, m02, m12, m22, m32, m03, m13, m23, m33;

        public static Matrix4x4 identity => new Matrix4x4 { m00 = 1, m11 = 1, m22 = 1, m33 = 1 };

        public Vector4 GetColumn(int index)
        {
            switch (index)
            {
                case 0: return new Vector4(m00, m10, m20, m30);
                case 1: return new Vector4(m01, m11, m21, m31);
                case 2: return new Vector4(m02, m12, m22, m32);
                case 3: return new Vector4(m03, m13, m23, m33);
                default: throw new IndexOutOfRangeException("Invalid column index!");
            }
        }

        public void SetColumn(int index, Vector4 column)
        {
            switch (index)
            {
                case 0: (m00, m10, m20, m30) = (column.x, column.y, column.z, column.w); break;
                case 1: (m01, m11, m21, m31) = (column.x, column.y, column.z, column.w); break;
                case 2: (m02, m12, m22, m32) = (column.x, column.y, column.z, column.w); break;
                case 3: (m03, m13, m23, m33) = (column.x, column.y, column.z, column.w); break;
                default: throw new IndexOutOfRangeException("Invalid column index!");
            }
        }

        /// <summary>The rotation of the matrix, from its forward and up columns.</summary>
        public Quaternion rotation => Quaternion.LookRotation(GetColumn(2), GetColumn(1));

        public static Matrix4x4 Rotate(Quaternion q) => TRS(Vector3.zero, q, Vector3.one);

        /// <summary>Translation, rotation and scale, computed by System.Numerics (its row vectors are Unity's columns).</summary>
        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => From(
            System.Numerics.Matrix4x4.CreateScale(s.x, s.y, s.z)
            * System.Numerics.Matrix4x4.CreateFromQuaternion(new System.Numerics.Quaternion(q.x, q.y, q.z, q.w))
            * System.Numerics.Matrix4x4.CreateTranslation(pos.x, pos.y, pos.z));

        public static Matrix4x4 Inverse(Matrix4x4 m)
        {
            System.Numerics.Matrix4x4.Invert(m.ToNumerics(), out var inverse);
            return From(inverse);
        }

        private System.Numerics.Matrix4x4 ToNumerics() =>
            new System.Numerics.Matrix4x4(m00, m10, m20, m30, m01, m11, m21, m31, m02, m12, m22, m32, m03, m13, m23, m33);

        private static Matrix4x4 From(System.Numerics.Matrix4x4 n) => new Matrix4x4
        {
            m00 = n.M11, m10 = n.M12, m20 = n.M13, m30 = n.M14,
            m01 = n.M21, m11 = n.M22, m21 = n.M23, m31 = n.M24,
            m02 = n.M31, m12 = n.M32, m22 = n.M33, m32 = n.M34,
            m03 = n.M41, m13 = n.M42, m23 = n.M43, m33 = n.M44,
        };
    }
}

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType
    {
        Direct3D11 = 2,
        OpenGLES2 = 8,
        OpenGLES3 = 11,
        Metal = 16,
        Direct3D12 = 18,
        Vulkan = 21,
    }

    public enum CameraEvent
    {
        AfterImageEffects = 18,
    }
}

namespace UnityEngine.XR
{
    public static class XRSettings
    {
        public static bool enabled { get; set; }
    }

    public static class XRDevice
    {
        public static void DisableAutoXRCameraTracking(Camera camera, bool disabled)
        {
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private Action listeners;

        public void AddListener(Action call) => listeners += call;

        public void Invoke() => listeners?.Invoke();

        public override string ToString() => "UnityEvent";
    }

    public class UnityEvent<T0>
    {
        private Action<T0> listeners;

        public void AddListener(Action<T0> call) => listeners += call;

        public void Invoke(T0 arg) => listeners?.Invoke(arg);

        public override string ToString() => "UnityEvent";
    }
}
