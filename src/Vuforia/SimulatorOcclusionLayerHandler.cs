using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    /// <summary>
    ///     Manages Layer used for/by Vuforia in the simulation.
    ///     Not thread-safe.
    /// </summary>
    internal static class SimulatorOcclusionLayerHandler
    {
        /// <summary>
        /// This name is used both to look up the layer and to create it.
        /// </summary>
        internal static string VUFORIA_PHYSICAL_LAYER = "PhysicalWorld";

        /// <summary>
        ///    Checks if a Layer with the <see cref="VUFORIA_PHYSICAL_LAYER" /> as name exists in the current Layers.
        ///    If not it tries to add one and returns the result of that attempt.
        /// </summary>
        internal static layerErrorMessage IsVuforiaLayerMaskAvailable()
        {
            // If the layer already exists, nothing needs to be created.
            if (LayerMask.NameToLayer(VUFORIA_PHYSICAL_LAYER) != -1)
            {
                return layerErrorMessage.NOTHING;
            }

            var alreadyImplementedLayers = GetLayersWithNames();
            if (!alreadyImplementedLayers.Contains(VUFORIA_PHYSICAL_LAYER))
            {
                //There's no valid layer slot left, because the first unity default layers (0-7) and the last 24 user layers(8-31) are used
                if (alreadyImplementedLayers.Count == 24)
                {
                    return layerErrorMessage.MAXIMUM_LAYER_NUMBER_REACHED;
                }

                return IsCreatingVuforiaLayerSuccessful(alreadyImplementedLayers);
            }

            return layerErrorMessage.NOTHING;
        }

        /// <summary>
        /// Tries to create a new layer with the name "PhysicalWorld"
        /// </summary>
        private static layerErrorMessage IsCreatingVuforiaLayerSuccessful(List<string> alreadyImplementedLayers)
        {
            //the layers from 0-7 are used by unity by default; the user layers may leave gaps, so take the first unnamed one
            const int firstUserLayer = 8;
            var newLayerId = firstUserLayer;
            // Scans upward from 8 for the first unnamed slot. Callers only get here with fewer
            // than 24 named user layers, so a free slot exists below 32.
            while (LayerMask.LayerToName(newLayerId).Length > 0)
            {
                newLayerId++;
            }
            // The insertion result is passed straight back to the caller.
            return PlayModeEditorUtility.Instance.InsertNewLayerAt(newLayerId, VUFORIA_PHYSICAL_LAYER);
        }

        /// <returns>
        /// Returns a List with all existing User Layers (8-31) in the "Tags and Layers". Unity Layers which are not used do not provide a name.
        /// </returns>
        private static List<string> GetLayersWithNames()
        {
            var layersInScene = new List<string>();
            // Layers 8 to 31 are the 24 user slots, which matches the count of 24 checked by the
            // caller.
            for (var i = 8; i < 32; i++)
            {
                var nameOfLayer = LayerMask.LayerToName(i);
                if (nameOfLayer.Length > 0)
                    layersInScene.Add(nameOfLayer);
            }

            return layersInScene;
        }
    }
}
