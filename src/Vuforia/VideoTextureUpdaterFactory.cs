/*
 * Builds video texture updaters for a camera and its background plane. Each call returns a new
 * raw-pointer updater that shares the factory's render-event broadcaster for per-frame texture
 * copies.
 */
using UnityEngine;

namespace Vuforia
{
    internal class VideoTextureUpdaterFactory
    {
        readonly VuforiaRenderer mRenderer;
        readonly IUnityRenderEventBroadcaster mRenderEventBroadcaster;

        public VideoTextureUpdaterFactory(VuforiaRenderer renderer, IUnityRenderEventBroadcaster renderEventBroadcaster)
        {
            mRenderer = renderer;
            mRenderEventBroadcaster = renderEventBroadcaster;
        }

        public IVideoTextureUpdater CreateTextureUpdater(Camera camera, BackgroundPlaneBehaviour bgPlaneBehaviour)
        {
            return new RawPtrVideoTextureUpdater(bgPlaneBehaviour, mRenderEventBroadcaster, camera);
        }
    }
}
