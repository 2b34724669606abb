/*
 * Represents a model target found at runtime by model recognition. It keeps the box centre and
 * size it was created with, plus a native trackable handle. Guide-view calls are passed straight
 * to a container built over that handle, and the target size is fixed by a disabled size setter.
 */
using UnityEngine;

namespace Vuforia
{
    internal class ModelRecoModelTargetImpl : ObjectTargetImpl, InternalModelTarget
    {
        readonly Vector3 mCenter;
        readonly Vector3 mSize;
        readonly System.IntPtr mTrackablePtr;
        readonly GuideViewContainer mGuideViewContainer;

        internal ModelRecoModelTargetImpl(string name, int id, Vector3 center, Vector3 size, System.IntPtr trackablePtr)
            : base(name, id, new DisabledSetTargetSize(size))
        {
            mCenter = center;
            mSize = size;
            mTrackablePtr = trackablePtr;
            mGuideViewContainer = new GuideViewContainer(mTrackablePtr);
        }

        public OrientedBoundingBox3D GetBoundingBox()
        {
            // Half of mSize is passed, so a size of (2, 4, 6) yields (1, 2, 3) around the centre;
            // the third argument is fixed at 0.
            return new OrientedBoundingBox3D(mCenter, 0.5f * mSize, 0.0f);
        }

        public int GetNumGuideViews()
        {
            return mGuideViewContainer.GetNumGuideViews();
        }

        public GuideView GetGuideView(int index)
        {
            return mGuideViewContainer.GetGuideView(index);
        }

        public bool SetActiveGuideViewIndex(int index)
        {
            return mGuideViewContainer.SetActiveGuideViewIndex(index);
        }

        public int GetActiveGuideViewIndex()
        {
            return mGuideViewContainer.GetActiveGuideViewIndex();
        }

        public void ClearGuideViews()
        {
            mGuideViewContainer.Clear();
        }
    }
}
