using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// This class is responsible for creating the game object that control the visibility of guide views.
    /// </summary>
    public static class GuideViewFactory
    {
        const string GUIDE_VIEW_RENDERER_NAME = "GuideViewRenderer";

        /// <summary>
        /// Create the game objects that control the visibility of the GuideViews.
        /// </summary>
        public static GameObject CreateGuideViews()
        {
            // Reuses an object with this name so repeated calls yield one renderer.
            // GameObject.Find sees only active objects, so an inactive one is not found and a new
            // one is created.
            var go = GameObject.Find(GUIDE_VIEW_RENDERER_NAME);
            if (!go)
            {
                go = CreateGuideViewRenderer();
            }
            return go;
        }

        static GameObject CreateGuideViewRenderer()
        {
            var go = new GameObject(GUIDE_VIEW_RENDERER_NAME);
            var renderer = go.AddComponent<GuideViewRenderingBehaviour>();
            renderer.guideReappearanceDelay = 1.0f;

            return go;
        }
    }
}
