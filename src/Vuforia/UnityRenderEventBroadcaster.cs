/*
 * Merges render callbacks from two sources into one pair of pre-render and post-render events. A
 * component added to a camera's GameObject relays Unity's built-in OnPreRender and OnPostRender
 * messages. The scriptable render pipeline's frame and camera begin events are hooked in the
 * constructor. Both paths call the same private raisers, and Dispose unhooks both sources.
 */
using System;
using UnityEngine;

namespace Vuforia
{
    internal class UnityRenderEventBroadcaster : IUnityRenderEventBroadcaster
    {
        /// <summary>
        /// A Camera is required because Unity sends OnPreRender and OnPostRender only to scripts on
        /// a camera's GameObject.
        /// </summary>
        [RequireComponent(typeof(Camera))]
        internal class RenderEventBehaviour : VuforiaMonoBehaviour, IUnityRenderEventBroadcaster
        {
            public event Action PreRenderEvent;
            public event Action PostRenderEvent;

            void OnPreRender()
            {
                // The null check skips raising the event when nobody is subscribed.
                if (PreRenderEvent != null)
                {
                    PreRenderEvent();
                }
            }

            void OnPostRender()
            {
                if (PostRenderEvent != null)
                {
                    PostRenderEvent();
                }
            }
        }

        public event Action PreRenderEvent;
        public event Action PostRenderEvent;

        readonly UnityCompiled.IUnityRenderPipeline mRenderPipeline;
        RenderEventBehaviour mRenderEventBehaviour;

        public UnityRenderEventBroadcaster(UnityCompiled.IUnityRenderPipeline renderPipeline)
        {
            mRenderPipeline = renderPipeline;
            // The pipeline hooks exist from construction, while the camera component path needs
            // RegisterCameraGameObject.
            RegisterScriptableRenderPipeline();
        }

        public void RegisterCameraGameObject(GameObject gameObject)
        {
            // The component is created here, and Dispose only removes its handlers.
            mRenderEventBehaviour = gameObject.AddComponent<RenderEventBehaviour>();
            mRenderEventBehaviour.PreRenderEvent += OnPreRender;
            mRenderEventBehaviour.PostRenderEvent += OnPostRender;
        }

        void RegisterScriptableRenderPipeline()
        {
            mRenderPipeline.BeginFrameRendering += BeginFrameRendering;
            mRenderPipeline.BeginCameraRendering += BeginCameraRendering;
        }

        /// <summary>
        /// The start of each scriptable-pipeline frame counts as pre-render, whatever cameras it
        /// holds.
        /// </summary>
        void BeginFrameRendering(Camera[] cameras)
        {
            OnPreRender();
        }

        void BeginCameraRendering(Camera camera)
        {
            OnPostRender();
        }

        void OnPostRender()
        {
            if (PostRenderEvent != null)
            {
                PostRenderEvent();
            }
        }

        void OnPreRender()
        {
            if (PreRenderEvent != null)
            {
                PreRenderEvent();
            }
        }

        public void Dispose()
        {
            UnregisterCameraGameObject();
            UnregisterScriptableRenderPipeline();
        }

        void UnregisterScriptableRenderPipeline()
        {
            mRenderPipeline.BeginFrameRendering -= BeginFrameRendering;
            mRenderPipeline.BeginCameraRendering -= BeginCameraRendering;
        }

        void UnregisterCameraGameObject()
        {
            if (mRenderEventBehaviour != null)
            {
                mRenderEventBehaviour.PreRenderEvent -= OnPreRender;
                mRenderEventBehaviour.PostRenderEvent -= OnPostRender;
            }
        }
    }
}
