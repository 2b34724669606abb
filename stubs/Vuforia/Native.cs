// Stand-in for the Vuforia Engine's native library and its AR drivers, which this project does not hold and
// no registry serves: the engine, the webcam, ARFoundation and the Area Target tile loader are not rebuilt.
// Only the types and members the built files call; every query answers a default (no tile, no frame, no pose).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    /// <summary>The calls into the native engine that the tile loaders make.</summary>
    internal unsafe interface IVuforiaWrapper
    {
        int LoadMeshSetTile(void** meshSet, void* zipHandle, char* path, uint* offset);
        int GetMeshVertexCount(void* meshSet, int* vertexCount);
        int GetMeshTriangleCount(void* meshSet, int* triangleCount);
        int GetMeshGetAttributeList(void* meshSet, void** attributeList);
        int GetMeshGetIndices(void* meshSet, void** indices);
        int DestroyMeshSet(void* meshSet);
        int LoadPointCloudTile(void** pointCloud, void* zipHandle, char* path, uint* offset);
        int GetVertexCount(void* pointCloud, int* vertexCount);
        int GetAttributeList(void* pointCloud, void** attributeList);
        int DestroyPointCloudPointer(void* pointCloud);
        int GetElementByAttribute(void* attributeList, int attributeType, void** attribute);
        int GetAttributeType(void* attribute, int* attributeType);
        int GetAttributeGetAttributeData(void* attribute, void** data);
        int CopyAttributeArrayData(void* source, void* destination, int length);
        int DestroyTileSetZipHandle(void* zipHandle);
        IntPtr RendererGetImagePtr(int width, int height, int format, int plane);
        void RendererRequestNativeTextureCreation(uint width, uint height, int format);
        IntPtr RendererTryGetVideoBackgroundTexturePtr();
        void SetRenderBuffers(IntPtr colorBuffer);
        int TargetFinderStartInitModelReco(IntPtr targetFinder, string path, int storageType);
        IntPtr TargetFinderGetObjectTarget(IntPtr targetFinder, int index);
        void TargetFinderFreeModelRecoResultList(IntPtr list);
    }

    /// <summary>The native engine is not here: every call fails or answers nothing.</summary>
    internal unsafe class VuforiaWrapper : IVuforiaWrapper
    {
        public static IVuforiaWrapper Instance { get; } = new VuforiaWrapper();

        /// <summary>
        /// Returns 0 without writing through meshSet or offset, so the caller's pointer keeps
        /// whatever it held before the call, whereas the real wrapper has the native engine load
        /// the tile and fill these in; every other int member here behaves the same way for its out
        /// pointers.
        /// </summary>
        public int LoadMeshSetTile(void** meshSet, void* zipHandle, char* path, uint* offset) => 0;
        public int GetMeshVertexCount(void* meshSet, int* vertexCount) => 0;
        public int GetMeshTriangleCount(void* meshSet, int* triangleCount) => 0;
        public int GetMeshGetAttributeList(void* meshSet, void** attributeList) => 0;
        public int GetMeshGetIndices(void* meshSet, void** indices) => 0;
        public int DestroyMeshSet(void* meshSet) => 0;
        public int LoadPointCloudTile(void** pointCloud, void* zipHandle, char* path, uint* offset) => 0;
        public int GetVertexCount(void* pointCloud, int* vertexCount) => 0;
        public int GetAttributeList(void* pointCloud, void** attributeList) => 0;
        public int DestroyPointCloudPointer(void* pointCloud) => 0;
        public int GetElementByAttribute(void* attributeList, int attributeType, void** attribute) => 0;
        public int GetAttributeType(void* attribute, int* attributeType) => 0;
        public int GetAttributeGetAttributeData(void* attribute, void** data) => 0;
        public int CopyAttributeArrayData(void* source, void* destination, int length) => 0;
        public int DestroyTileSetZipHandle(void* zipHandle) => 0;
        /// <summary>
        /// Always IntPtr.Zero in this stub, so no camera image buffer is ever handed out, unlike
        /// the real wrapper, which asks the native renderer for the image of that plane.
        /// </summary>
        public IntPtr RendererGetImagePtr(int width, int height, int format, int plane) => IntPtr.Zero;
        public void RendererRequestNativeTextureCreation(uint width, uint height, int format)
        {
        }
        public IntPtr RendererTryGetVideoBackgroundTexturePtr() => IntPtr.Zero;
        public void SetRenderBuffers(IntPtr colorBuffer)
        {
        }
        public int TargetFinderStartInitModelReco(IntPtr targetFinder, string path, int storageType) => 0;
        public IntPtr TargetFinderGetObjectTarget(IntPtr targetFinder, int index) => IntPtr.Zero;
        public void TargetFinderFreeModelRecoResultList(IntPtr list)
        {
        }
    }

    internal enum RefineMode
    {
        REPLACE,
        ADD,
    }

    internal enum MeshState
    {
        UNLOADED,
        NATIVELOADING,
        NATIVELOADED,
        MESHASSEMBLING,
        LOADED,
        DEACTIVATED,
        NO_CONTENT,
    }

    internal interface IVoxelFactory
    {
        Voxel CreateVoxel(VoxelTree tree, Transform parent, PCTile tile, int depth, Vector3 localPosition, Bounds voxelBounds,
            int childIndex, IVuforiaWrapper wrapper);
    }

    internal class DracoMeshData
    {
        public Vector3[] vertices;
        public int[] triangles;
    }

    internal struct ColoredPointCloudData
    {
        public Vector3[] PointPosition;
        public Vector3[] PointNormal;
        public Color32[] PointColor;

        public bool IsNull() => PointPosition == null;
    }

    internal struct DracoPointCloudColor
    {
        public byte r, g, b;
    }

    internal static class TilesetUtil
    {
        /// <summary>The tile set comes from the native engine's dataset archive, which is not here.</summary>
        public static bool LoadJsonFile(string dataSetName, string path, IVuforiaWrapper wrapper, out IntPtr zipHandle, out PCTileSet tileSet,
            DataSet.StorageType storageType)
        {
            zipHandle = IntPtr.Zero;
            tileSet = null;
            return false;
        }

        public static int GetDepth(PCTileSet tileSet) => Depth(tileSet.root);

        static int Depth(PCTile tile)
        {
            var depth = 0;
            foreach (var child in tile.children ?? new PCTile[0])
            {
                depth = Math.Max(depth, Depth(child) + 1);
            }
            return depth;
        }

        /// <summary>A 3D Tiles box: its center, then its three half-axes.</summary>
        public static Bounds GetBounds(PCTile tile)
        {
            var box = tile.boundingVolume?.box;
            if (box == null || box.Length < 12)
            {
                return new Bounds();
            }
            var size = new Vector3(2 * Math.Abs(box[3]), 2 * Math.Abs(box[7]), 2 * Math.Abs(box[11]));
            return new Bounds(new Vector3(box[0], box[1], box[2]), size);
        }

        public static Bounds GetContentBounds(PCTileSet tileSet) => GetBounds(tileSet.root);

        public static float GetSpacing(PCTileSet tileSet) => tileSet.extras?.spacing ?? 0;

        /// <summary>The translation column of a column-major 4x4 matrix.</summary>
        public static Vector3 GetTranslation(float[] transform) => new Vector3(transform[12], transform[13], transform[14]);

        public static bool HasGeographicBounds(PCTile tile) => false;
    }

    public class DataSet
    {
        public enum StorageType
        {
            STORAGE_APP,
            STORAGE_APPRESOURCE,
            STORAGE_ABSOLUTE,
        }
    }

    public enum PixelFormat
    {
        UNKNOWN,
        NV12,
        NV21,
    }

    [Serializable]
    public struct CameraMode
    {
        public int Width;
        public int Height;
        public int Fps;
        public PixelFormat Format;
    }

    public struct CameraIntrinsics
    {
        public float FocalLengthX, FocalLengthY, PrincipalPointX, PrincipalPointY;
        public float[] DistortionCoefficients;
    }

    public unsafe struct CameraImage
    {
        public int Width;
        public int Height;
        public int Stride;
        public int BufferSize;
        public PixelFormat Format;
        public long Timestamp;
        public CameraIntrinsics Intrinsics;
        public void* Buffer;
    }

    public struct DevicePose
    {
        public Vector3 Position;
        public Quaternion Rotation;
        public ulong Timestamp;

        public DevicePose(Transform pose, Matrix4x4 orientationAdjustment)
        {
            Position = pose.position;
            Rotation = pose.rotation;
            Timestamp = 0;
        }
    }

    internal interface ICameraImageProvider
    {
        List<CameraMode> GetProfiles();
        bool SelectProfile(CameraMode profile);
        CameraImage GetImage();
    }

    internal interface IDevicePoseProvider
    {
        DevicePose GetDevicePose();
    }

    public interface IUnityARFoundationFacade
    {
        event Action<ARFoundationImage> ARFoundationImageEvent;
        event Action<Transform, long> ARFoundationPoseEvent;
        event Action<List<(string, Transform)>, List<(string, Transform)>> AnchorsChangedEvent;
        bool IsARFoundationScene();
        IEnumerator CheckAvailability();
        void FindDependencies();
        void Init();
        void Deinit();
        IEnumerator WaitCameraForReady();
        bool IsARFoundationReady();
        Transform GetCameraTransform();
        List<CameraMode> GetProfiles();
        bool SelectProfile(CameraMode profile);
        bool RemoveAnchor(string uuid);
        string AddAnchor(Pose pose);
        void ClearAnchors();
        bool HitTest(Vector2 screenPoint, out List<Pose> hitPoses);
    }

    /// <summary>The webcam that drives play mode in the editor.</summary>
    internal interface IWebCam
    {
        bool DidUpdateThisFrame { get; }
        bool IsPlaying { get; }
        int ActualWidth { get; }
        int ActualHeight { get; }
        bool IsTextureSizeAvailable { get; }
        VuforiaRenderer.Vec2I ResampledTextureSize { get; }
        void StartCamera();
        void StopCamera();
        void ResetPlaying();
        Color32[] GetPixels32AndBufferFrame();
        void RenderFrame(int frameIndex);
        CameraDevice.VideoModeData GetVideoMode();
        bool IsRendererDirty();
        void Update();
        void OnDestroy();
    }
}
