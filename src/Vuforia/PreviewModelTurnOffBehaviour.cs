/*
 * At runtime, strips editor preview children from the GameObject when it wakes, but only when
 * Vuforia is enabled and the component is active and enabled.
 */
using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A component that is responsible for removing editor preview models during gameplay.
    /// </summary>
    public class PreviewModelTurnOffBehaviour : VuforiaMonoBehaviour
    {
        internal const string GameObjectPrefix = "EditorPreview";

        void Awake()
        {
            if (VuforiaRuntimeUtilities.IsVuforiaEnabled() && isActiveAndEnabled)
            {
                // Walking from the last index down keeps the remaining indices valid while
                // children are detached.
                for (var i = gameObject.transform.childCount - 1; i >= 0; i--)
                {
                    var child = gameObject.transform.GetChild(i);
                    if (child.gameObject.name.StartsWith(GameObjectPrefix))
                    {
                        // Detaching first removes the child from the hierarchy at once, since
                        // Destroy only takes effect at the end of the frame.
                        child.parent = null;
                        Destroy(child.gameObject);
                    }
                }
            }
        }

        void Start()
        {
            
        }
    }
}
