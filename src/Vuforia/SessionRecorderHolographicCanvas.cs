/*
 * Shows session recorder UI on a world-space canvas that floats a fixed distance in front of the
 * Vuforia camera and draws over scene geometry. Awake finds the camera and canvas and configures
 * the canvas once. Update then keeps the canvas positioned and oriented with the camera while the
 * canvas is enabled. SetupHolographicCanvas connects the recorder's start, stop and
 * storage-cleaned events to a child info popup when one exists, and enables the component so
 * Update runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Vuforia
{
    [System.Serializable]
    internal class SessionRecorderHolographicCanvas : MonoBehaviour
    {
        private const float DISTANCE_FROM_CAMERA = 9f;
        private const string ZTEST_PROPERTY = "unity_GUIZTestMode";

        SessionRecorderInfoPopup mInfoPopup;
        Canvas mHolographicCanvas;
        SessionRecorderBehaviour mRecorderBehaviour;
        Camera mCamera;

        void Awake()
        {
            mCamera = VuforiaBehaviour.Instance.GetComponent<Camera>();
            mHolographicCanvas = GetComponent<Canvas>();
            ConfigureCanvas();
        }

        void Update()
        {
            // The canvas is re-placed every frame so it stays at DISTANCE_FROM_CAMERA along the
            // camera's forward axis, facing the same way as the camera.
            if (mHolographicCanvas.enabled)
            {
                mHolographicCanvas.transform.position = mCamera.transform.position + mCamera.transform.forward * DISTANCE_FROM_CAMERA;
                mHolographicCanvas.transform.rotation = mCamera.transform.rotation;
            }
        }

        public void SetupHolographicCanvas(SessionRecorderBehaviour recorderBehaviour)
        {
            mRecorderBehaviour = recorderBehaviour;
            mInfoPopup = GetComponentInChildren<SessionRecorderInfoPopup>();
            if (mInfoPopup != null)
            {
                mRecorderBehaviour.OnRecordingStarted.AddListener(mInfoPopup.OnRecordingStarted);
                mRecorderBehaviour.OnRecordingStopped.AddListener(mInfoPopup.OnRecordingStopped);
                mRecorderBehaviour.OnStorageCleaned.AddListener(mInfoPopup.OnStorageCleaned);
            }
            // Update runs only while the component is enabled, so this starts the camera
            // following.
            enabled = true;
            Debug.Log("Holographic Canvas enabled");
        }

        private void ConfigureCanvas()
        {
            mHolographicCanvas.renderMode = RenderMode.WorldSpace;
            mHolographicCanvas.transform.position = mCamera.transform.position + mCamera.transform.forward * DISTANCE_FROM_CAMERA;
            mHolographicCanvas.transform.rotation = mCamera.transform.rotation;
            SetupUIElementsZTest();

            mHolographicCanvas.enabled = true;
        }

        // Render canvas in front of everything
        private void SetupUIElementsZTest()
        {
            // Graphics that share a material get one shared copy, so N graphics using one material
            // create a single new material, not N.
            var materialMapping = new Dictionary<Material, Material>();
            foreach (var graphics in GetComponentsInChildren<Graphic>())
            {
                var originalMaterial = graphics.materialForRendering;
                if (originalMaterial == null)
                    continue;
                if (!materialMapping.TryGetValue(originalMaterial, out var newMaterial))
                {
                    newMaterial = new Material(originalMaterial);
                    materialMapping.Add(originalMaterial, newMaterial);
                }

                // CompareFunction.Always makes the depth test always pass, so the UI draws over
                // anything in the scene. The change goes on a copy, leaving the original material
                // untouched.
                newMaterial.SetInt(ZTEST_PROPERTY, (int)UnityEngine.Rendering.CompareFunction.Always);
                graphics.material = newMaterial;
            }
        }
    }
}
