/*
 * Reads an editor configuration XML file and fills in, in place, the entries of a model target
 * array that match by name. A ModelTarget element supplies the target id, the bounding box, the
 * size derived from it and an optional preview image. An Assembly element assigns its assembly id
 * to each named part it contains and attaches the entry point names it collects to the last
 * matched part. Each entry is read out, changed and stored back at its index, so changes reach the
 * caller only through the array. Elements that name targets absent from the array are skipped.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using UnityEngine;

namespace Vuforia.EditorClasses
{
    static class ModelEditorConfigurationReader
    {
        const string MODEL_TARGET_ELEMENT = "ModelTarget";
        const string ASSEMBLY_ELEMENT = "Assembly";
        const string ASSEMBLY_ID_ATTRIBUTE = "assemblyId";
        const string PART_ELEMENT = "Part";
        const string NAME_ATTRIBUTE = "name";
        const string TARGETID_ATTRIBUTE = "targetId";
        const string BBOX_ATTRIBUTE = "bbox";
        const string TYPE_ATTRIBUTE = "type";

        const string PREVIEW_IMAGE_ATTRIBUTE = "previewImage";
        const string ENTRY_POINT = "EntryPoint";

        public static void Read(string editorConfigurationFile, ConfigData.ModelTargetData[] modelTargetData)
        {
            var culture = CultureInfo.InvariantCulture;

            using (var reader = new XmlTextReader(editorConfigurationFile))
            {
                // First build a lookup table for the targets we need to find
                var objectTargetsLookup = new Dictionary<string, int>();
                // Maps each target name to its array index; if names are duplicated, the last
                // index wins and the earlier entry is never updated.
                for (var i = 0; i < modelTargetData.Length; i++)
                    objectTargetsLookup[modelTargetData[i].name] = i;

                // Walks every node in document order; only element nodes are examined, and any
                // element other than ModelTarget or Assembly is ignored.
                while (reader.Read())
                    if (reader.NodeType == XmlNodeType.Element)
                        switch (reader.Name)
                        {
                            case MODEL_TARGET_ELEMENT:
                                var modelTargetName = reader.GetAttribute(NAME_ATTRIBUTE);
                                // A ModelTarget element with no name, or with a name the caller
                                // did not pass in, leaves the array unchanged.
                                if (modelTargetName == null || !objectTargetsLookup.ContainsKey(modelTargetName))
                                {
                                    continue;
                                }
                                var modelTargetIndex = objectTargetsLookup[modelTargetName];
                                var modelTarget = modelTargetData[modelTargetIndex];
                                // this is unused at the moment, but should be used to check
                                // if the given dataset is a model target dataset once we can
                                // have more information here
                                var modelTargetType = reader.GetAttribute(TYPE_ATTRIBUTE);
                                var id = reader.GetAttribute(TARGETID_ATTRIBUTE);
                                var bboxString = reader.GetAttribute(BBOX_ATTRIBUTE);
                                var previewImage = reader.GetAttribute(PREVIEW_IMAGE_ATTRIBUTE);

                                // If either the bbox or the target id is missing, the entry keeps
                                // all its previous values, including preview image and size.
                                if (bboxString == null || id == null)
                                {
                                    continue;
                                }
                                // The bbox attribute is space-separated; the utility turns the
                                // pieces into min and max corners, and if that fails the target is
                                // skipped with a warning.
                                var bboxSplit = bboxString.Split(' ');

                                Vector3 bBoxMin;
                                Vector3 bBoxMax;
                                if (!VuforiaUtilities.BoundinBoxFromStringArray(out bBoxMin, out bBoxMax, bboxSplit))
                                {
                                    Debug.LogWarning("Found illegal bbox attribute for ModelTarget " + bboxString + " in editor configuration.xml. ObjectTarget will be ignored.");
                                    continue;
                                }

                                modelTarget.targetID = id;
                                modelTarget.bboxMin = bBoxMin;
                                modelTarget.bboxMax = bBoxMax;
                                if (previewImage != null)
                                {
                                    modelTarget.previewImage = previewImage;
                                }
                                // Each ModelTarget clears its assembly id and guide view names, so
                                // an Assembly element placed earlier in the file has its values
                                // overwritten, while a later one sets them again.
                                modelTarget.assemblyId = "";
                                // Size is the absolute extent along each axis; for example, min
                                // (-1, 0, 2) and max (1, 3, 2) give a size of (2, 3, 0).
                                modelTarget.size = new Vector3(
                                    Mathf.Abs(modelTarget.bboxMax.x - modelTarget.bboxMin.x),
                                    Mathf.Abs(modelTarget.bboxMax.y - modelTarget.bboxMin.y),
                                    Mathf.Abs(modelTarget.bboxMax.z - modelTarget.bboxMin.z));
                                modelTarget.guideViewNames = new string[0];
                                modelTargetData[modelTargetIndex] = modelTarget;
                                break;
                            case ASSEMBLY_ELEMENT:
                                var assemblyId = reader.GetAttribute(ASSEMBLY_ID_ATTRIBUTE);
                                // The subtree reader limits the inner loop to this Assembly
                                // element and its descendants, so outer parsing continues after
                                // the assembly.
                                var insideReader = reader.ReadSubtree();
                                // Keeps the index of the last matched part only; that part alone
                                // receives the entry point names collected from the whole
                                // assembly.
                                int modelPartIndex = -1;
                                var viewList = new List<String>();
                                while (insideReader.Read())
                                {
                                    if (insideReader.NodeType == XmlNodeType.Element)
                                    {
                                        if (insideReader.Name == PART_ELEMENT)
                                        {
                                            var partName = insideReader.GetAttribute(NAME_ATTRIBUTE);
                                            if (partName != null && objectTargetsLookup.ContainsKey(partName))
                                            {
                                                modelPartIndex = objectTargetsLookup[partName];
                                                var modelPart = modelTargetData[modelPartIndex];
                                                modelPart.assemblyId = assemblyId;
                                                modelTargetData[modelPartIndex] = modelPart;
                                            }

                                        }
                                        else if (insideReader.Name == ENTRY_POINT)
                                        {
                                            var viewName = reader.GetAttribute(NAME_ATTRIBUTE);
                                            viewList.Add(viewName);
                                            
                                        }
                                    }
                                }

                                // If no part in the assembly matched a requested target, the
                                // collected names are discarded.
                                if (modelPartIndex != -1)
                                {
                                    var modelPart = modelTargetData[modelPartIndex];
                                    modelPart.guideViewNames = viewList.ToArray();
                                    modelTargetData[modelPartIndex] = modelPart;
                                }
                                break;
                        }
            }
        }
    }
}
