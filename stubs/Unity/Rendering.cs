// Stand-in for Unity's rendering, UI, input and native-collection types: Unity can't run here and nothing
// is drawn. Plain declarations of the members the built files call: a property keeps what is set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1,
        RGB24 = 3,
        RGBA32 = 4,
        RGB565 = 7,
        R8 = 63,
        RG16 = 62,
    }

    public enum TextureWrapMode
    {
        Repeat,
        Clamp,
    }

    public enum FilterMode
    {
        Point,
        Bilinear,
    }

    public enum ColorSpace
    {
        Gamma,
        Linear,
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace,
    }

    public enum MeshTopology
    {
        Triangles = 0,
        Quads = 2,
        Points = 5,
    }

    public enum PrimitiveType
    {
        Sphere,
        Capsule,
        Cylinder,
        Cube,
        Plane,
        Quad,
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black => new Color(0, 0, 0);
        public static Color white => new Color(1, 1, 1);
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public struct Bounds
    {
        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 center { get; set; }
        public Vector3 size { get; set; }
        public Vector3 extents => size * 0.5f;
        public Vector3 min => center - extents;
        public Vector3 max => center + extents;

        /// <summary>Grows the box to hold the other one too.</summary>
        public void Encapsulate(Bounds other)
        {
            var lo = new Vector3(Math.Min(min.x, other.min.x), Math.Min(min.y, other.min.y), Math.Min(min.z, other.min.z));
            var hi = new Vector3(Math.Max(max.x, other.max.x), Math.Max(max.y, other.max.y), Math.Max(max.z, other.max.z));
            center = (lo + hi) * 0.5f;
            size = hi - lo;
        }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Always gives a new Shader, unlike Unity, which gives null for an unknown name.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        private readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        /// <summary>
        /// Copies only shader and set floats and ints; Unity's copy also carries color and
        /// textures.
        /// </summary>
        public Material(Material source)
        {
            shader = source.shader;
            values = new Dictionary<string, float>(source.values);
        }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }

        public Color color { get; set; }

        public void SetInt(string name, int value) => values[name] = value;

        public void SetColor(string name, Color value)
        {
        }

        public void SetTexture(string name, Texture value)
        {
        }

        public void SetFloat(string name, float value) => values[name] = value;

        /// <summary>
        /// True only for names set through SetInt or SetFloat; Unity tells whether the shader has
        /// the property.
        /// </summary>
        public bool HasProperty(string name) => values.ContainsKey(name);

        public void EnableKeyword(string keyword)
        {
        }

        public void DisableKeyword(string keyword)
        {
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
        public TextureWrapMode wrapMode { get; set; }
        public FilterMode filterMode { get; set; }
        public int anisoLevel { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat textureFormat = TextureFormat.RGBA32, bool mipChain = true, bool linear = false)
        {
            this.width = width;
            this.height = height;
        }

        public static Texture2D CreateExternalTexture(int width, int height, TextureFormat format, bool mipChain, bool linear, IntPtr nativeTex) =>
            new Texture2D(width, height, format, mipChain, linear);

        public void LoadRawTextureData(IntPtr data, int size)
        {
        }

        /// <summary>
        /// Always empty, unlike Unity, which gives the texture's bytes.
        /// </summary>
        public byte[] GetRawTextureData() => new byte[0];

        public void Apply()
        {
        }
    }

    public enum MeshColliderCookingOptions
    {
        None = 0,
    }

    public enum TextAnchor
    {
        UpperLeft,
        MiddleCenter = 4,
        LowerRight = 8,
    }

    public class Mesh : Object
    {
        public Color32[] colors32 { get; set; } = new Color32[0];

        /// <summary>
        /// Does nothing here, so bounds keep what was set; Unity computes them from the vertices.
        /// </summary>
        public void RecalculateBounds()
        {
        }

        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public int[] triangles { get; set; } = new int[0];
        public Color[] colors { get; set; } = new Color[0];
        public Rendering.IndexFormat indexFormat { get; set; }
        public Bounds bounds { get; set; }

        public void SetIndices(int[] indices, MeshTopology topology, int submesh)
        {
        }

        public void RecalculateNormals()
        {
        }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
        /// <summary>
        /// Independent of sharedMesh here; Unity's getter makes a copy of it.
        /// </summary>
        public Mesh mesh { get; set; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; }
        public Material material { get; set; }
        public Bounds bounds { get; set; }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public bool isTrigger { get; set; }
        public Vector3 center { get; set; }
        public Vector3 size { get; set; }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        public MeshColliderCookingOptions cookingOptions { get; set; }
    }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
    }

    public struct RenderBuffer
    {
        public IntPtr GetNativeRenderBufferPtr() => IntPtr.Zero;
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }

        public RenderBuffer colorBuffer => new RenderBuffer();
        public RenderBuffer depthBuffer => new RenderBuffer();
    }

    public class Display
    {
        public static Display main { get; } = new Display();

        public RenderBuffer colorBuffer => new RenderBuffer();
        public RenderBuffer depthBuffer => new RenderBuffer();
    }

    public static class Graphics
    {
        public static void SetRenderTarget(RenderBuffer colorBuffer, RenderBuffer depthBuffer)
        {
        }
    }

    public static class QualitySettings
    {
        public static ColorSpace activeColorSpace { get; set; }
    }

    public struct Pose
    {
        public Vector3 position;
        public Quaternion rotation;

        public Pose(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }
    }

    public class GUIContent
    {
        public GUIContent(string text = "", string tooltip = "")
        {
            this.text = text;
        }

        public string text { get; set; }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public TextAnchor alignment { get; set; }
        public int fontSize { get; set; }
        public GUIStyleState normal { get; } = new GUIStyleState();
    }
}

namespace UnityEngine.UI
{
    /// <summary>A UI element that draws with a material.</summary>
    public class Graphic : Behaviour
    {
        public Material material { get; set; }
        public Material materialForRendering => material;
    }
}

namespace UnityEngine.Rendering
{
    public enum IndexFormat
    {
        UInt16,
        UInt32,
    }

    public enum CompareFunction
    {
        Disabled,
        Never,
        Less,
        Equal,
        LessEqual,
        Greater,
        NotEqual,
        GreaterEqual,
        Always,
    }

    public class CommandBuffer
    {
        public string name { get; set; }

        public void SetRenderTarget(RenderTargetIdentifier rt)
        {
        }

        public void Blit(Texture source, RenderTargetIdentifier dest, Material mat)
        {
        }
    }

    public struct RenderTargetIdentifier
    {
        public static implicit operator RenderTargetIdentifier(Texture texture) => new RenderTargetIdentifier();

        public static implicit operator RenderTargetIdentifier(BuiltinRenderTextureType type) => new RenderTargetIdentifier();
    }

    public enum BuiltinRenderTextureType
    {
        CurrentActive = 1,
        CameraTarget = 2,
    }
}

namespace Unity.Collections
{
    /// <summary>A buffer of native memory; here a managed array.</summary>
    public struct NativeArray<T> : IDisposable where T : struct
    {
        internal readonly T[] items;

        public NativeArray(int length, Allocator allocator, NativeArrayOptions options = NativeArrayOptions.ClearMemory)
        {
            items = new T[length];
        }

        public int Length => items?.Length ?? 0;

        public T this[int index]
        {
            get => items[index];
            set => items[index] = value;
        }

        public bool IsCreated => items != null;

        public static void Copy(NativeArray<T> src, int srcIndex, NativeArray<T> dst, int dstIndex, int length) =>
            Array.Copy(src.items, srcIndex, dst.items, dstIndex, length);

        public void Dispose()
        {
        }
    }

    public enum Allocator
    {
        Invalid,
        None,
        Temp,
        TempJob,
        Persistent,
    }

    public enum NativeArrayOptions
    {
        UninitializedMemory,
        ClearMemory,
    }
}

namespace Unity.Collections.LowLevel.Unsafe
{
    public static class NativeArrayUnsafeUtility
    {
        /// <summary>Managed memory has no fixed address to hand out here: null.</summary>
        public static unsafe void* GetUnsafePtr<T>(NativeArray<T> array) where T : struct => null;
    }
}

namespace UnityEngine.Assertions
{
    public static class Assert
    {
    }
}

namespace AOT
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }
}
