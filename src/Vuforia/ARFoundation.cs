/*
 * Passes spatial anchors between a native driver library and an AR Foundation facade. The anchor
 * manager listens to the facade's anchor-change event and sends each non-empty batch of removed or
 * updated anchors to the driver. It packs the anchor uuids and poses into an unmanaged array,
 * makes the call, then frees the array. SetNativeCallbacks registers static callbacks so the
 * driver can ask the shared UnityARFoundationFacade.Instance to add an anchor at a pose or remove
 * one by uuid. Poses cross the boundary as three translation floats with z negated, plus nine
 * row-major rotation floats. Until a real facade is assigned, the static holder falls back to a
 * null facade that reports nothing available.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using AOT;
using Unity.Collections;
using UnityEngine;

namespace Vuforia
{
    internal class ARFoundationAnchorManager
    {
        const string DRIVER_DLL = "ARFoundationDriver";

        /// <summary>
        /// The driver passes a pointer to an AnchorPose and gets back the new anchor's uuid, which
        /// is null while the null facade is installed.
        /// </summary>
        delegate string CreateAnchorMethod(IntPtr posePtr);

        delegate bool RemoveAnchorMethod(IntPtr uuidPtr);

        [DllImport(DRIVER_DLL)]
        static extern void arfoundationDriverSetCreateAnchorMethod(CreateAnchorMethod createAnchor);

        [DllImport(DRIVER_DLL)]
        static extern void arfoundationDriverSetRemoveAnchorMethod(RemoveAnchorMethod removeAnchor);

        /// <summary>
        /// anchorsData points to numAnchors contiguous Anchor structs, and status tells the driver
        /// which kind of change the whole batch is.
        /// </summary>
        [DllImport(DRIVER_DLL)]
        static extern void arfoundationDriverAnchorsUpdated(IntPtr anchorsData, int numAnchors, AnchorStatus status);

        /// <summary>
        /// The values cross into native code as ints: ADDED is 0, then UPDATED 1, REMOVED 2 and
        /// PAUSED 3. This class sends only UPDATED and REMOVED.
        /// </summary>
        enum AnchorStatus
        {
            ADDED = 0,
            UPDATED,
            REMOVED,
            PAUSED
        }

        /// <summary>
        /// Pack = 1 with the fixed-size arrays lays the pose out inline as 3 then 9 floats, 48
        /// bytes with no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct AnchorPose
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public float[] translationData;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public float[] rotationData;
        };

        /// <summary>
        /// The uuid string is marshalled as a pointer to a separate unmanaged copy, so each
        /// marshalled Anchor owns memory beyond the array block.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct Anchor
        {
            public string uuid;
            public AnchorPose pose;
        };

        readonly IUnityARFoundationFacade mUnityARFoundationFacade;

        /// <summary>
        /// The registered callbacks are static and go through UnityARFoundationFacade.Instance, not
        /// through this instance's facade field.
        /// </summary>
        public void SetNativeCallbacks()
        {
            arfoundationDriverSetCreateAnchorMethod(OnCreateAnchor);
            arfoundationDriverSetRemoveAnchorMethod(OnRemoveAnchor);
        }

        public ARFoundationAnchorManager(IUnityARFoundationFacade unityARFoundationFacade)
        {
            mUnityARFoundationFacade = unityARFoundationFacade;
            mUnityARFoundationFacade.AnchorsChangedEvent += OnAnchorsChanged;
        }

        ~ARFoundationAnchorManager()
        {
            mUnityARFoundationFacade.AnchorsChangedEvent -= OnAnchorsChanged;
        }

        /// <summary>
        /// Removed anchors are sent before updated ones. In each tuple, Item1 is the uuid and Item2
        /// is the transform whose world matrix gives the pose. An empty list sends nothing for that
        /// status.
        /// </summary>
        private void OnAnchorsChanged(List<(string, Transform)> removed, List<(string, Transform)> updated)
        {
            if (removed.Count > 0)
            {
                var removedAnchorArray = new Anchor[removed.Count];
                for (var i = 0; i < removed.Count; i++)
                {
                    removedAnchorArray[i] = new Anchor
                    {
                        uuid = removed[i].Item1,
                        pose = ToNativePose(removed[i].Item2)
                    };
                }

                var structSize = Marshal.SizeOf(typeof(Anchor));
                // One block holds all structs back to back. For example, with 3 anchors, element i
                // starts at arrayPtr + i * structSize.
                var arrayPtr = Marshal.AllocHGlobal(structSize * removedAnchorArray.Length);
                for (var i = 0; i < removedAnchorArray.Length; i++)
                    Marshal.StructureToPtr(removedAnchorArray[i], arrayPtr + (i * structSize), false);

                arfoundationDriverAnchorsUpdated(arrayPtr, removedAnchorArray.Length, AnchorStatus.REMOVED);

                // DestroyStructure releases the unmanaged uuid strings that StructureToPtr
                // allocated, which FreeHGlobal alone would not. Both run only after the driver
                // call has returned, so the driver must copy anything it keeps.
                for (var i = 0; i < removedAnchorArray.Length; i++)
                    Marshal.DestroyStructure<Anchor>(arrayPtr + (i * structSize));
                Marshal.FreeHGlobal(arrayPtr);
            }

            if (updated.Count > 0)
            {
                var updatedAnchorArray = new Anchor[updated.Count];
                for (var i = 0; i < updated.Count; i++)
                {
                    updatedAnchorArray[i] = new Anchor
                    {
                        uuid = updated[i].Item1,
                        pose = ToNativePose(updated[i].Item2)
                    };
                }

                var structSize = Marshal.SizeOf(typeof(Anchor));
                var arrayPtr = Marshal.AllocHGlobal(structSize * updatedAnchorArray.Length);
                for (var i = 0; i < updatedAnchorArray.Length; i++)
                    Marshal.StructureToPtr(updatedAnchorArray[i], arrayPtr + (i * structSize), false);

                arfoundationDriverAnchorsUpdated(arrayPtr, updatedAnchorArray.Length, AnchorStatus.UPDATED);

                for (var i = 0; i < updatedAnchorArray.Length; i++)
                    Marshal.DestroyStructure<Anchor>(arrayPtr + (i * structSize));
                Marshal.FreeHGlobal(arrayPtr);
            }
        }

        /// <summary>
        /// Rebuilds a matrix from the row-major rotation, so rotationData[1] becomes row 0, column
        /// 1. The translation goes into column 3 with z negated back. The position is read from
        /// column 3, and the rotation comes from Matrix4x4.rotation.
        /// </summary>
        private static Pose ToUnityPose(AnchorPose pose)
        {
            Matrix4x4 m = new Matrix4x4();
            m.SetColumn(0, new Vector4(pose.rotationData[0], pose.rotationData[3], pose.rotationData[6], 0));
            m.SetColumn(1, new Vector4(pose.rotationData[1], pose.rotationData[4], pose.rotationData[7], 0));
            m.SetColumn(2, new Vector4(pose.rotationData[2], pose.rotationData[5], pose.rotationData[8], 0));
            m.SetColumn(3, new Vector4(pose.translationData[0], pose.translationData[1], -pose.translationData[2], 1));

            Vector4 position = m.GetColumn(3);

            return new Pose(new Vector3(position.x, position.y, position.z), m.rotation);
        }

        /// <summary>
        /// Mirrors ToUnityPose. The upper 3x3 of the world matrix is written row by row, giving
        /// x.x, y.x, z.x first, and the z translation is negated. The columns carry any world scale
        /// of the transform.
        /// </summary>
        private AnchorPose ToNativePose(Transform transform)
        {
            var m = transform.localToWorldMatrix;
            var x = m.GetColumn(0);
            var y = m.GetColumn(1);
            var z = m.GetColumn(2);
            var p = m.GetColumn(3);

            return new AnchorPose()
            {
                translationData = new[] { p.x, p.y, -p.z },
                rotationData = new[]
                {
                    x.x, y.x, z.x,
                    x.y, y.y, z.y,
                    x.z, y.z, z.z
                }
            };
        }

        /// <summary>
        /// The attribute lets the AOT runtime call this static method from native code. The pose is
        /// copied out of driver memory before it is converted.
        /// </summary>
        [MonoPInvokeCallback(typeof(CreateAnchorMethod))]
        private static string OnCreateAnchor(IntPtr posePtr)
        {
            var pose = (AnchorPose)Marshal.PtrToStructure(posePtr, typeof(AnchorPose));
            return UnityARFoundationFacade.Instance.AddAnchor(ToUnityPose(pose));
        }

        [MonoPInvokeCallback(typeof(RemoveAnchorMethod))]
        private static bool OnRemoveAnchor(IntPtr uuidPtr)
        {
            // Reads a null-terminated ANSI string from driver memory.
            var uuid = Marshal.PtrToStringAnsi(uuidPtr);
            return UnityARFoundationFacade.Instance.RemoveAnchor(uuid);
        }
    }

    /// <summary>
    /// Immutable bundle of one YUV camera frame: the three plane buffers, their strides, the
    /// capture time and the intrinsics. Copies of the struct refer to the same native buffers.
    /// </summary>
    public readonly struct ARFoundationImage
    {
        // Data for the Y plane (grayscale image).
        internal readonly NativeArray<byte> YBuffer;

        // Data for the U plane (color).
        internal readonly NativeArray<byte> UBuffer;

        // Data for the V plane (color).
        internal readonly NativeArray<byte> VBuffer;

        // Stride (in bytes) of the Y plane.
        internal readonly int YRowStride;

        // Stride (in bytes) of the U and V planes.
        internal readonly int UVRowStride;

        // Stride (in bytes) between two U pixels or between two V pixels.
        internal readonly int UVPixelStride;

        // Timestamp when image was captured.
        internal readonly long Timestamp;

        // The optical center: the point in the image where the optical axis passes through.
        internal readonly Vector2 PrincipalPoint;

        // focal length in horizontal and vertical axis.
        internal readonly Vector2 FocalLength;

        public ARFoundationImage(NativeArray<byte> yBuffer,
            NativeArray<byte> uBuffer,
            NativeArray<byte> vBuffer,
            int yRowStride,
            int uvRowStride,
            int uvPixelStride,
            long timestamp,
            Vector2 principalPoint,
            Vector2 focalLength)
        {
            YBuffer = yBuffer;
            UBuffer = uBuffer;
            VBuffer = vBuffer;
            YRowStride = yRowStride;
            UVRowStride = uvRowStride;
            UVPixelStride = uvPixelStride;
            Timestamp = timestamp;
            PrincipalPoint = principalPoint;
            FocalLength = focalLength;
        }
    }

    /// <summary>
    /// The first read creates a NullUnityARFoundationFacade under a double-checked lock. The setter
    /// assigns without the lock, and assigning null makes the next read create a fresh null facade.
    /// </summary>
    public static class UnityARFoundationFacade
    {
        private static IUnityARFoundationFacade sInstance;
        private static readonly object sPadlock = new object();

        public static IUnityARFoundationFacade Instance
        {
            get
            {
                if (sInstance == null)
                {
                    lock (sPadlock)
                    {
                        if (sInstance == null)
                        {
                            sInstance = new NullUnityARFoundationFacade();
                        }
                    }
                }

                return sInstance;
            }
            set => sInstance = value;
        }
    }

    /// <summary>
    /// Reports that nothing is available: false, null, empty lists and coroutines that end at once.
    /// Its events are declared but never raised here.
    /// </summary>
    internal class NullUnityARFoundationFacade : IUnityARFoundationFacade
    {
        public event Action<ARFoundationImage> ARFoundationImageEvent;
        public event Action<Transform, long> ARFoundationPoseEvent;
        public event Action<List<(string, Transform)>, List<(string, Transform)>> AnchorsChangedEvent;

        public bool IsARFoundationScene()
        {
            return false;
        }

        public IEnumerator CheckAvailability()
        {
            yield break;
        }

        public void FindDependencies() { }

        public void Init() { }

        public void Deinit() { }

        public IEnumerator WaitCameraForReady()
        {
            yield break;
        }

        public bool IsARFoundationReady()
        {
            return false;
        }

        public Transform GetCameraTransform()
        {
            return null;
        }

        public List<CameraMode> GetProfiles()
        {
            return new List<CameraMode>();
        }

        public bool SelectProfile(CameraMode profile)
        {
            return false;
        }

        public bool RemoveAnchor(string uuid)
        {
            return false;
        }

        public string AddAnchor(Pose pose)
        {
            return null;
        }

        public void ClearAnchors() { }

        /// <summary>
        /// The out list is still assigned (empty) so callers can read it even when the result is
        /// false.
        /// </summary>
        public bool HitTest(Vector2 screenPoint, out List<Pose> hitPoses)
        {
            hitPoses = new List<Pose>();
            return false;
        }
    }
}
