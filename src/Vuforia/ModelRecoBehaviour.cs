/*
 * Drives model-based object recognition from a device database named in the inspector. Initialize
 * builds a path under the Vuforia folder and resolves it as an app resource. It then tears down
 * any previous target finder and starts initialising a new ModelTargetFinder, restarting the
 * object tracker only if it was running before. Deinitialize reverses this and clears the success
 * flag only when the native deinit succeeds. On Awake it registers for Vuforia start-up, where it
 * may initialise the positional device tracker, and tells the dataset loader to skip this
 * database.
 */
using UnityEngine;

namespace Vuforia
{
    public class ModelRecoBehaviour : 
        ObjectRecoBehaviour
    {
        #region PUBLIC_MEMBER_VARIABLES

        /// Use this string property to define the device storage database: Load <Name>.xml


        /// <summary>
        ///     The name of the Device Database.
        /// </summary>
        [Tooltip("The name of the Device Database.")]
        public string Database = "";

        #endregion // PUBLIC_MEMBER_VARIABLES

        /// <summary>
        /// Reads and writes the inherited RecoEnabled flag directly.
        /// </summary>
        public bool ModelRecoEnabled
        {
            get => RecoEnabled;
            set => RecoEnabled = value;
        }

        public bool ModelRecoInitialized => RecoInitialized;

        /// <summary>
        ///      Initializes the Model Reco.
        /// </summary>
        protected override void Initialize()
        {
            // A whitespace-only name passes this check but becomes empty after Trim below, which
            // gives the path Vuforia/.xml.
            if (string.IsNullOrEmpty(Database))
            {
                Debug.LogError("Null/empty database name: Target Finder cannot be initialized!");
                return;
            }

            // construct the path of the database based on the filename
            var deviceDatabasePath = "Vuforia/" + Database.Trim() + ".xml";

            // Example: Database " Cars " gives Vuforia/Cars.xml here, before the storage lookup
            // rewrites it.
            Debug.Log("Initializing Model Reco for device Database: "+deviceDatabasePath);

            // The same app-resource storage type is passed to StartInit below, so the resolved
            // path and the init call agree.
            deviceDatabasePath = VuforiaRuntimeUtilities.GetStoragePath(deviceDatabasePath, VuforiaUnity.StorageType.STORAGE_APPRESOURCE);

            var objectTracker = TrackerManager.Instance.GetTracker<ObjectTracker>();

            var trackerWasActive = false;
            // Tracker state is read only when an old finder exists, so a first call never stops or
            // restarts the tracker.
            if (mTargetFinder != null)
            {
                trackerWasActive = objectTracker.IsActive;
                // The tracker is stopped before the old finder is deinitialised, so the teardown
                // happens while it is not running.
                objectTracker.Stop();

                // De-initialize target finder:
                mTargetFinder.Deinit();
                mTargetFinder = null;
            }

            mTargetFinder = mObjectTracker.GetTargetFinder<ModelTargetFinder>();
            // Set before StartInit is called, whether or not StartInit then succeeds.
            mCurrentlyInitializing = true;

            // This branch covers both a missing finder and a StartInit that returns false. In
            // either case only an error is logged, and the tracker restart below still runs.
            if (mTargetFinder == null || !((ModelTargetFinder)mTargetFinder).StartInit(deviceDatabasePath, VuforiaUnity.StorageType.STORAGE_APPRESOURCE))
            {
                Debug.LogError("Target Finder initialization failed!");
            }
            else
            {
                Debug.Log("Target Finder was created for device database, initializing...");
            }

            if (trackerWasActive)
            {
                objectTracker.Start();
                trackerWasActive = false;
            }
        }

        /// <summary>
        /// De-initializes the TargetFinder instance
        /// </summary>
        protected override void Deinitialize()
        {
            if (mTargetFinder != null)
            {
                // If Deinit returns false, mCurrentlyInitializing stays true and mInitSuccess is
                // left unchanged.
                mCurrentlyInitializing = !mTargetFinder.Deinit();

                if (mCurrentlyInitializing)
                {
                    Debug.LogError("Target Finder deinitialization failed!");
                    return;
                }

                mInitSuccess = false;
            }
        }

        /// <summary>
        /// Reports recognition as available unconditionally.
        /// </summary>
        protected override bool IsRecoAvailable()
        {
            return true;
        }

        protected void Awake()
        {
            VuforiaARController.Instance.RegisterVuforiaInitializedCallback(OnVuforiaInitialized);
            // Marks this database so the dataset loader does not load it, because it is loaded
            // through the target finder in Initialize.
            DatabaseLoadARController.Instance.DoNotLoadDataset(Database);
        }

        /// <summary>
        /// Trims the name as soon as it is edited; null or empty values are left as they are.
        /// </summary>
        void OnValidate()
        {
            if (!string.IsNullOrEmpty(Database))
            {
                Database = Database.Trim();
            }
        }

        void OnVuforiaInitialized()
        {
            InitPositionalDeviceTracker();
        }

        static void InitPositionalDeviceTracker()
        {
            if (ShouldDeviceTrackerStartAutomatically())
            {
                VuforiaRuntimeUtilities.SafeInitTracker<PositionalDeviceTracker>();
            }
        }

        // check conditions which determine if positional device tracker will start automatically
        static bool ShouldDeviceTrackerStartAutomatically()
        {
            // True when the fusion provider is anything other than vision-only, or when in play
            // mode, so in play mode the tracker is always initialised.
            return VuforiaRuntimeUtilities.GetActiveFusionProvider() 
                != FusionProviderType.VUFORIA_VISION_ONLY || 
                VuforiaRuntimeUtilities.IsPlayMode(); 
        }
    }
}
