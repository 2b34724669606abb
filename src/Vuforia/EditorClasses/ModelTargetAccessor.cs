/*
 * Reads a ModelTargetBehaviour through SerializedModelTarget and applies data from its dataset to
 * it. Both Apply methods resolve the model target data in the same way. They take it from the
 * named dataset when that dataset holds the trackable, and otherwise use an empty model target for
 * non-predefined types. Otherwise they use the "--- EMPTY ---" entry, which also overwrites the
 * stored dataset path and trackable name. ApplyDataSetProperties turns the size into aspect ratio
 * and scale, and ApplyDataSetAppearance passes the bounding box and preview to ModelTargetEditor.
 */
using UnityEditor;

namespace Vuforia.EditorClasses
{
    class ModelTargetAccessor : TrackableAccessor
    {
        /// <summary>
        /// Wraps a SerializedObject of the same target, so both Apply methods edit the behaviour's
        /// serialized fields.
        /// </summary>
        readonly SerializedModelTarget mSerializedObject;

        public ModelTargetAccessor(ModelTargetBehaviour target)
        {
            mTarget = target;
            mSerializedObject = new SerializedModelTarget(new SerializedObject(mTarget));
        }

        public override void ApplyDataSetProperties()
        {
            using (mSerializedObject.Edit())
            {
                ConfigData.ModelTargetData modelTarget;
                if (TrackableInDataSet(mSerializedObject.TrackableName, mSerializedObject.GetDataSetName()))
                {
                    ConfigDataManager.Instance.GetConfigData(mSerializedObject.GetDataSetName()).
                        GetModelTarget(mSerializedObject.TrackableName, out modelTarget);
                }
                else if (mSerializedObject.ModelTargetType != ModelTargetType.PREDEFINED)
                {
                    modelTarget = VuforiaUtilities.CreateEmptyModelTarget();
                }
                else
                {
                    ConfigDataManager.Instance.GetConfigData("--- EMPTY ---").
                        GetModelTarget("--- EMPTY ---", out modelTarget);
                    // A predefined target whose dataset or trackable is missing is repointed at
                    // the placeholder entry it has just read from.
                    mSerializedObject.DataSetPath = "--- EMPTY ---";
                    mSerializedObject.TrackableName = "--- EMPTY ---";
                }

                // Both updates derive from the same size vector, so aspect ratio and scale follow
                // the resolved target together.
                ModelTargetEditor.UpdateAspectRatio(mSerializedObject, modelTarget.size);
                ModelTargetEditor.UpdateScale(mSerializedObject, modelTarget.size);
            }
        }

        public override void ApplyDataSetAppearance()
        {
            using (mSerializedObject.Edit())
            {
                ConfigData.ModelTargetData modelTarget;
                if (TrackableInDataSet(mSerializedObject.TrackableName, mSerializedObject.GetDataSetName()))
                {
                    ConfigDataManager.Instance.GetConfigData(mSerializedObject.GetDataSetName()).
                        GetModelTarget(mSerializedObject.TrackableName, out modelTarget);
                }
                else if (mSerializedObject.ModelTargetType != ModelTargetType.PREDEFINED)
                {
                    modelTarget = VuforiaUtilities.CreateEmptyModelTarget();
                }
                else
                {
                    ConfigDataManager.Instance.GetConfigData("--- EMPTY ---").
                        GetModelTarget("--- EMPTY ---", out modelTarget);
                    mSerializedObject.DataSetPath = "--- EMPTY ---";
                    mSerializedObject.TrackableName = "--- EMPTY ---";
                }
 
              // Unlike ApplyDataSetProperties, this ignores size and passes the bounds, plus the
              // whole target data for the preview.
              ModelTargetEditor.UpdateBoundingBox(mSerializedObject, modelTarget.bboxMin, modelTarget.bboxMax);
              ModelTargetEditor.UpdatePreviewImage(mSerializedObject, modelTarget);
            }
        }

        bool TrackableInDataSet(string trackableName, string dataSetName)
        {
            // Short-circuits so that GetConfigData runs only for a dataset that exists; a missing
            // dataset or trackable returns false.
            return ConfigDataManager.Instance.ConfigDataExists(dataSetName) &&
                ConfigDataManager.Instance.GetConfigData(dataSetName).ModelTargetExists(trackableName);
        }
    }
}
