using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// Guide View "Container" Behaviour to handle all settings for a Guide View
    ///
    /// Stores the database a Guide View belongs to and, at run-time,
    /// enables either the 2D or the 3D guide view below this Target.
    /// </summary>
    public class TargetGuideViewBehaviour : MonoBehaviour
    {
        [Tooltip("The name of the database associated to this Guide View.")]
        public string databaseName = "";

        //Stores whether 3D guide view is selected or not
        private bool mUse3DGuideView;

        // Returns true if the 3D guide view is used and its GuideView3DBehaviour reports a change.
        public bool HasTransformationChanged()
        {
            // This stays false until UpdateView has run with a non-null guide view.
            if (!mUse3DGuideView)
            {
                return false;
            }

            GuideView3DBehaviour guideView = GetComponentInChildren<GuideView3DBehaviour>(true);
            // A missing or destroyed component converts to false, so this returns false.
            return guideView && guideView.IsDirty();
        }

        /// <summary>
        /// Enables/Disables the correct guide view under this Target.
        /// </summary>
        public void UpdateView(string modelTargetName, Vuforia.GuideView guideView, bool use3DGuideView)
        {
            // A null guide view leaves the stored 3D choice and both views' active states
            // unchanged.
            if (guideView == null)
            {
                return;
            }

            mUse3DGuideView = use3DGuideView;

            // Inactive children are searched too, because the view not in use was deactivated by
            // an earlier call and must still be found to switch back.
            GuideView2DBehaviour guideView2D = GetComponentInChildren<GuideView2DBehaviour>(true);
            GuideView3DBehaviour guideView3D = GetComponentInChildren<GuideView3DBehaviour>(true);

            if (use3DGuideView)
            {
                //Disable 2D guide view
                if (guideView2D)
                    guideView2D.gameObject.SetActive(false);

                //Enable 3D guide view
                if (guideView3D)
                {
                    guideView3D.gameObject.SetActive(true);
                    guideView3D.UpdateView(modelTargetName, guideView);
                }
                else
                {
                    // The 2D view is already off here, so no guide view is shown.
                    Debug.LogError("No GuideView3D found under GuideView object:" + name);
                }
            }
            else
            {
                //Disable 3D guide view
                if (guideView3D)
                    guideView3D.gameObject.SetActive(false);

                //Enable 2D guide view
                if (guideView2D)
                {
                    guideView2D.gameObject.SetActive(true);
                    guideView2D.UpdateView(modelTargetName, guideView);
                }
                else
                {
                    Debug.LogError("No GuideView2D found under GuideView object:" + name);
                }
            }
        }
    }
}
