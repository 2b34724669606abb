/*
 * A contract for controlling a reconstruction: bool-returning calls bound its area, start it, stop
 * it and reset it, alongside NavMesh padding and update control.
 */
using UnityEngine;

namespace Vuforia
{
    public interface Reconstruction
    {
        bool SetMaximumArea(Rect maximumArea);

        /// <summary>
        /// The area is returned through the out parameter, and the bool reports whether that
        /// succeeded.
        /// </summary>
        bool GetMaximumArea(out Rect rect);
        
        bool Stop();

        bool Start();

        bool IsReconstructing();

        void SetNavMeshPadding(float padding);

        float NavMeshPadding { get; }

        void StartNavMeshUpdates();

        void StopNavMeshUpdates();

        /// <summary>
        /// Returns true if the NavMesh is updating.
        /// </summary>
        bool IsNavMeshUpdating();

        bool Reset();
    }
}
