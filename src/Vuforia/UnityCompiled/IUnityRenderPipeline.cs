/*
 * Declares events raised at the start of a frame's rendering and at the start of each camera's
 * rendering.
 */
using System;

using UnityEngine;
using UnityEngine.Rendering;

namespace Vuforia.UnityCompiled
{
    public interface IUnityRenderPipeline
    {
        event Action<Camera[]> BeginFrameRendering;
        event Action<Camera> BeginCameraRendering;
    }
}
