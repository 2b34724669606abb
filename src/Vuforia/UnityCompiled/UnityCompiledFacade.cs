/*
 * Holds a settable static facade, which is created on first read as the null fallback; the
 * instance property forwards to it.
 */
using UnityEngine.Rendering;

namespace Vuforia.UnityCompiled
{
    public class UnityCompiledFacade : IUnityCompiledFacade
    {
        static IUnityCompiledFacade sInstance;
        
        public IUnityRenderPipeline UnityRenderPipeline => Instance.UnityRenderPipeline;

        public static IUnityCompiledFacade Instance
        {
            get => sInstance ?? (sInstance = new NullUnityCompiledFacade());
            set => sInstance = value;
        }
    }
}
