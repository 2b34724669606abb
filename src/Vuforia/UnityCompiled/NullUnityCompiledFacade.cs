/*
 * Fallback facade for when no real facade has been set. Every read of its property logs an error
 * and returns a pipeline whose events are never raised within this class, so subscribers receive
 * no calls.
 */
using System;

using UnityEngine;

namespace Vuforia.UnityCompiled
{
    internal class NullUnityCompiledFacade : IUnityCompiledFacade
    {
        public IUnityRenderPipeline UnityRenderPipeline
        {
            get
            {
                // Logged on every read, not only the first.
                Debug.LogErrorFormat("UnityRenderingPipeline was not correctly set. Please make sure you have not deleted any files in the Vuforia/Scripts/Internal directory.");
                return mUnityRenderPipeline;
            }
        }
        
        readonly IUnityRenderPipeline mUnityRenderPipeline = new NullUnityRenderPipeline();

        class NullUnityRenderPipeline : IUnityRenderPipeline
        {
            public event Action<Camera[]> BeginFrameRendering;
            public event Action<Camera> BeginCameraRendering;
        }
    }
}
