/*
 * Feeds AR Foundation camera frames and device poses into a native Vuforia driver. A singleton
 * created on first access registers itself with ARController after the first scene loads. Its
 * constructor hooks Vuforia initialization and scene loading, and builds the image provider, pose
 * provider, anchor manager and two unmanaged blocks through DependencyProvider. Once Vuforia
 * initializes with the AR Foundation driver, Update copies each newer image and its pose into
 * those blocks and hands them to the driver. InitializeForARFoundation waits asynchronously for AR
 * Foundation before it picks and applies a camera mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Vuforia
{
    internal class ARFoundationARController : ARController
    {
        /// <summary>
        /// The constructor is private, so the only instance is the one made by the Instance getter.
        /// </summary>
        private ARFoundationARController()
        {
            var vuforiaARController = VuforiaARController.Instance;
            // The callback turns on frame injection only when the driver in use is the AR
            // Foundation one.
            vuforiaARController.RegisterVuforiaInitializedCallback(OnVuforiaInitialized);

            UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnSceneLoaded;

            // Special function placed into a Delegate so that we can use it in an
            // Instance constructor (constructors cannot be placed into a Delegate)
            var dependencies = DependencyProvider(
                UnityARFoundationFacade.Instance);
            // The tuple items are assigned in order: image provider, pose provider, anchor
            // manager, then the image and pose blocks that Update reuses every frame.
            mARFoundationImageProvider = dependencies.Item1;
            mARFoundationPoseProvider = dependencies.Item2;
            mARFoundationAnchorManager = dependencies.Item3;
            mCameraImagePtr = dependencies.Item4;
            mPosePtr = dependencies.Item5;
        }

        /// <summary>
        /// The finalizer undoes the constructor's subscriptions and frees the two blocks allocated
        /// through DependencyProvider.
        /// </summary>
        ~ARFoundationARController()
        {
            var vuforiaARController = VuforiaARController.Instance;
            vuforiaARController.UnregisterVuforiaInitializedCallback(OnVuforiaInitialized);

            UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnSceneLoaded;

            if (IsUsingARFoundation())
            {
                UnityARFoundationFacade.Instance.Deinit();
            }

            Marshal.FreeHGlobal(mCameraImagePtr);
            Marshal.FreeHGlobal(mPosePtr);
        }

        /// <summary>
        /// This is a static, assignable delegate rather than a constructor call, so the set of
        /// dependencies can be swapped before Instance is first read. Each call allocates two
        /// unmanaged blocks sized for CameraImage and DevicePose, and the controller frees them in
        /// its finalizer.
        /// </summary>
        internal static Func<IUnityARFoundationFacade,
            (
                ICameraImageProvider,
                IDevicePoseProvider,
                ARFoundationAnchorManager,
                IntPtr,
                IntPtr
            )> DependencyProvider =
            facade => (
                new ARFoundationImageProvider(facade),
                new ARFoundationPoseProvider(facade),
                new ARFoundationAnchorManager(facade),
                Marshal.AllocHGlobal(
                    Marshal.SizeOf(typeof(CameraImage))),
                Marshal.AllocHGlobal(
                    Marshal.SizeOf(typeof(DevicePose)))
            );

        private void OnVuforiaInitialized()
        {
            if (IsUsingARFoundation())
            {
                // The native callbacks are set before the facade's Init, and mTryInject is raised
                // last, so Update only starts pushing frames after both steps have run.
                mARFoundationAnchorManager.SetNativeCallbacks();
                UnityARFoundationFacade.Instance.Init();
                mTryInject = true;
            }
        }

        /// <summary>
        /// The early returns mean a scene without Vuforia behaviours, or one loaded before Vuforia
        /// reaches INITIALIZED, leaves the camera and driver untouched.
        /// </summary>
        private void OnSceneLoaded(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
        {
            mIsVuforiaInScene = VuforiaRuntime.AreVuforiaMonoBehavioursInScene();
            if (!mIsVuforiaInScene)
            {
                return;
            }

            VuforiaRuntime.Instance.UpdateInitialization();
            var isVuforiaInitialized = VuforiaRuntime.Instance.InitializationState ==
                VuforiaRuntime.InitState.INITIALIZED;
            if (!isVuforiaInitialized)
            {
                return;
            }

            VuforiaRuntime.Instance.AttachVuforiaToMainCamera(scene, mode);

            mIsARFoundationInScene = UnityARFoundationFacade.Instance.IsARFoundationScene();
            var isUsingARFoundation = IsUsingARFoundation();
            // Vuforia is restarted when the active driver and the scene disagree. For example, if
            // it runs on the AR Foundation driver and the new scene has no AR Foundation, it is
            // restarted. If it runs on another driver, as it always does in the editor, and the
            // scene does contain AR Foundation, it is restarted as well.
            if ((isVuforiaInitialized &&
                 isUsingARFoundation &&
                 !mIsARFoundationInScene) ||
                (!isUsingARFoundation && mIsARFoundationInScene))
            {
                // Handle switching between VWF and VuforiaRuntime in case of Device + Editor runs.
                VuforiaRuntime.Instance.Deinit();
                VuforiaRuntime.Instance.InitVuforia();
                return;
            }

            // The completion callback is empty here, so a failed availability check or camera
            // setup is only reported by the errors logged along the way.
            if (mIsARFoundationInScene && isVuforiaInitialized)
            {
                InitializeForARFoundation((isAvailable) => { });
            }
        }

        /// <summary>
        /// The instance is created lazily on first access, and that first access is also what
        /// subscribes the Vuforia and scene-loaded callbacks.
        /// </summary>
        public static ARFoundationARController Instance
        {
            get { return sInstance ?? (sInstance = new ARFoundationARController()); }
        }

        /// <summary>
        /// Unity calls this after the first scene has loaded, and sIsRegistered keeps repeated
        /// calls from registering the instance twice.
        /// </summary>
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
        public static void RegisterARController()
        {
            if (!sIsRegistered)
            {
                ARController.Register(Instance);
                sIsRegistered = true;
            }
        }

        /// <summary>
        /// This is always false in the editor, whatever driver name Vuforia reports.
        /// </summary>
        internal bool IsUsingARFoundation()
        {
            return (!Application.isEditor &&
                VuforiaUnity.GetLastUsedDriverName() == ARFOUNDATION_DRIVER_NAME);
        }

        /// <summary>
        /// The mismatch between the Vuforia camera and the AR Foundation camera is only logged, and
        /// setup carries on.
        /// </summary>
        internal void InitializeForARFoundation(Action<bool> onComplete)
        {
            UnityARFoundationFacade.Instance.FindDependencies();
            var arFoundationCamTransform = UnityARFoundationFacade.Instance.GetCameraTransform();
            if (VuforiaBehaviour.transform != arFoundationCamTransform)
            {
                Debug.LogError("Having more than one AR Camera is not supported. Please use AR Foundation's AR Camera!");
            }

            // VuforiaBehaviour stays disabled until the availability coroutine reports back, and
            // it is enabled again in the callback whatever the result.
            VuforiaBehaviour.Instance.enabled = false;
            // async wait for ar foundation to be ready
            ARFoundationInitHelper initHelper =
                new GameObject("AR Helper").AddComponent<ARFoundationInitHelper>();
            initHelper.CheckAvailability((arFoundationAvailable) =>
            {
                // destroy the helper since we only needed it to launch the coroutine for async operation
                UnityEngine.Object.Destroy(initHelper.gameObject);

                VuforiaBehaviour.Instance.enabled = true;
                var setupCameraSuccess = false;
                if (arFoundationAvailable)
                {
                    setupCameraSuccess = SetupCamera();
                }

                // onComplete gets true only if AR Foundation is available and a camera profile was
                // selected.
                onComplete.Invoke(setupCameraSuccess && arFoundationAvailable);
            });
        }

        /// <summary>
        /// Returns false if no profiles exist or if the facade rejects the chosen one. The driver's
        /// camera mode is set only after a successful selection.
        /// </summary>
        private bool SetupCamera()
        {
            List<CameraMode> cameraModes = mARFoundationImageProvider.GetProfiles();
            if (cameraModes.Count == 0)
            {
                Debug.LogError("AR Foundation camera profiles are not available for Vuforia!");
                return false;
            }

            // Select the "largest" mode among the modes sharing the first listed fps.
            CameraMode modeWithLargestDimensions = cameraModes
                .GroupBy(x => x.Fps).First()
                .OrderBy(x => x.Width)
                .ThenBy(x => x.Height).Last();

            // Selection example: with modes 30fps 640x480, 30fps 1280x720 and 60fps 1920x1080,
            // listed in that order, the 30fps group comes first. Ordering that group by width and
            // then height makes 1280x720 the last entry, so it is chosen.
            var success = mARFoundationImageProvider.SelectProfile(modeWithLargestDimensions);
            if (success)
            {
                SetARFoundationCameraMode(modeWithLargestDimensions);
            }
            return success;
        }

        private void SetARFoundationCameraMode(CameraMode profile)
        {
            // The mode is marshalled into a temporary unmanaged block that is freed as soon as the
            // driver call returns.
            IntPtr cameraModePtr =
                Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CameraMode)));
            Marshal.StructureToPtr(profile, cameraModePtr, false);

            arfoundationDriverSetCameraMode(cameraModePtr);

            Marshal.FreeHGlobal(cameraModePtr);
        }

        /// <summary>
        /// Each frame the current image and pose are read. They are pushed only if the image
        /// timestamp is strictly greater than the last one pushed. For example, timestamps 100, 100
        /// and 133 push the first frame, skip the second and push the third. The pose is fetched
        /// even for frames that are skipped.
        /// </summary>
        protected override void Update()
        {
            if (!mTryInject)
            {
                return;
            }

            var image = mARFoundationImageProvider.GetImage();
            var pose = mARFoundationPoseProvider.GetDevicePose();

            if (image.Timestamp <= mPreviousImageTimestamp)
            {
                return;
            }

            // Both structs are overwritten in the same two blocks every frame, with fDeleteOld set
            // to false.
            Marshal.StructureToPtr(image, mCameraImagePtr, false);
            Marshal.StructureToPtr(pose, mPosePtr, false);
            arfoundationDriverAddCameraFrameAndPose(mCameraImagePtr, mPosePtr);
            mPreviousImageTimestamp = image.Timestamp;
        }

        /// <summary>
        /// Anchors are cleared only when the AR Foundation driver is in use.
        /// </summary>
        protected override void OnDisable()
        {
            if (!IsUsingARFoundation())
            {
                return;
            }

            UnityARFoundationFacade.Instance.ClearAnchors();
        }

        protected override void OnDestroy()
        {
            // Injection stops before the driver check, so Update stops pushing frames whichever
            // driver is active.
            mTryInject = false;

            if (!IsUsingARFoundation())
            {
                return;
            }

            UnityARFoundationFacade.Instance.Deinit();
        }

        [DllImport(DRIVER_DLL, EntryPoint = "arfoundationDriverSetCameraMode")]
        static extern void arfoundationDriverSetCameraMode(IntPtr cameraMode);

        [DllImport(DRIVER_DLL, EntryPoint = "arfoundationDriverAddCameraFrameAndPose")]
        static extern void arfoundationDriverAddCameraFrameAndPose(IntPtr frameData, IntPtr poseData);

        /// <summary>
        /// IsUsingARFoundation compares the last used driver name against this value.
        /// </summary>
        public const string ARFOUNDATION_DRIVER_NAME = "libARFoundationDriver.so";

        private const string DRIVER_DLL = "ARFoundationDriver";
        static bool sIsRegistered = false;

        /// <summary>
        /// This is set by OnVuforiaInitialized and cleared by OnDestroy, and it gates Update.
        /// </summary>
        bool mTryInject;

        bool mIsVuforiaInScene;
        bool mIsARFoundationInScene;

        /// <summary>
        /// This starts at 0, so the first frame is pushed only if its timestamp is positive.
        /// </summary>
        long mPreviousImageTimestamp;

        IntPtr mCameraImagePtr = IntPtr.Zero;
        IntPtr mPosePtr = IntPtr.Zero;

        ICameraImageProvider mARFoundationImageProvider;
        IDevicePoseProvider mARFoundationPoseProvider;
        ARFoundationAnchorManager mARFoundationAnchorManager;

        static ARFoundationARController sInstance;
    }
}
