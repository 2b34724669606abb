using System.Runtime.InteropServices;

using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// This is a callback interface used by the ObjectTargetFinder to interact with the application.
    /// </summary>
    /// <see cref="Vuforia.TargetFinder" />
    public interface IObjectRecoEventHandler
    {
        /// <summary>
        /// A callback to inidicate whether the inializatin of teh TargetFinder was a success or not
        /// </summary>
        void OnInitialized(TargetFinder targetFinder);
        
        /// <summary>
        /// A callback to notify the application that there was an error during TargetFinder startup
        /// </summary>
        void OnInitError(TargetFinder.InitState initError);

        /// <summary>
        /// A callback to notify the application that there was an error during TargetFinder operation.
        /// </summary>
        void OnUpdateError(TargetFinder.UpdateState updateError);

        /// <summary>
        /// A callback to inidicate whether the TargetFinder is running yes or no
        /// </summary>
        void OnStateChanged(bool scanning);

        /// <summary>
        /// A callback to notify the application that there was a new search result.
        /// A result will be notified by this method.
        /// </summary>
        void OnNewSearchResult(TargetFinder.TargetSearchResult targetSearchResult);
    }

    /// <summary>
    /// Pack = 1 keeps the fields back to back for native marshalling: 4 bytes of id, then 12 of
    /// size, 16 in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ObjectTargetData
    {
        /// <summary>
        /// Field order and types fix the native layout; changing either breaks marshalling.
        /// </summary>
        public int id;
        public Vector3 size;
    }
}
