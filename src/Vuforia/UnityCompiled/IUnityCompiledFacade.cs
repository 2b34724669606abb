/*
 * Gives access to render pipeline events through a single property.
 */
namespace Vuforia.UnityCompiled
{
    public interface IUnityCompiledFacade
    {
        IUnityRenderPipeline UnityRenderPipeline { get; }
    }
}
