/*
 * Internal entry point that forwards to PointCloudLoaderUtility.Load and passes the added
 * behaviour back through the out parameter.
 */
using UnityEngine;

namespace Vuforia
{
    internal static class PointCloudModelCreator
    {
        internal static GameObject LoadPointCloud (out PointCloudBehaviour behaviour,
            string datasetName,
            string path,
            Transform parentTransform,
            bool occlusionOn = true)
        {
            return PointCloudLoaderUtility.Load (out behaviour, datasetName, path, parentTransform,
                occlusionOn);
        }
    }
}
