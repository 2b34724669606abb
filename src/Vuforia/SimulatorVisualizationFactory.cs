using System;
using System.Linq;
using UnityEngine;

namespace Vuforia
{
    internal static class SimulatorVisualizationFactory
    {
        /// <summary>
        /// Both GLB kinds share the prefab path, and PointCloud loads a point cloud. Any other type
        /// gets a SimulatedObject wrapping null. The GLB path can also wrap null when the prefab is
        /// missing.
        /// </summary>
        internal static SimulatedObject CreateAreaTargetSimulationRepresentation(AreaTargetBehaviour areaTargetBehaviour,
            SimulatedVisibilty visibility, AreaTargetBehaviour.AreaTargetType type)
        {
            switch (type)
            {
                case AreaTargetBehaviour.AreaTargetType.GLB:
                case AreaTargetBehaviour.AreaTargetType.LegacyGLB:
                    var prefabInstance = CreateGLBAreaTargetSimulationRepresentation(areaTargetBehaviour);
                    return new SimulatedObject(prefabInstance, visibility);
                case AreaTargetBehaviour.AreaTargetType.PointCloud:
                    return CreatePCAreaTargetSimulationRepresentation(areaTargetBehaviour, visibility);
                default:
                    {
                        var simulationNotSupported = new SimulatedObject(null, visibility);
                        return simulationNotSupported;
                    }
            }
        }

        private static GameObject CreateGLBAreaTargetSimulationRepresentation(AreaTargetBehaviour areaTargetBehaviour)
        {
            // Joins to "Assets/Editor/Vuforia/<DataSetName>/PreviewModel.prefab"; for a data set
            // named Office this gives "Assets/Editor/Vuforia/Office/PreviewModel.prefab".
            var prefabPath =
                PosixPath.Join("Assets/Editor/Vuforia/", areaTargetBehaviour.DataSetName, "PreviewModel.prefab");

            var prefab = PlayModeEditorUtility.Instance.LoadPrefab(prefabPath);

            if (prefab == null)
            {
                return null;
            }

            // SetParent keeps the world pose by default, so ResetLocalTransform is what snaps the
            // preview onto the target's own position, rotation and unit scale.
            prefab.transform.SetParent(areaTargetBehaviour.gameObject.transform);
            ResetLocalTransform(prefab);

            //run through everything and set to hide
            const HideFlags flags = HideFlags.HideAndDontSave;
            // HideAndDontSave keeps the preview out of the hierarchy and out of saved scenes. The
            // root is flagged here, and the lambda below flags the descendants.
            prefab.hideFlags = flags;
            AddLayerToSimulatedObject(prefab);
            prefab.transform.ApplyToAllChildrenRecursive(t =>
            {
                t.gameObject.hideFlags = flags;
                // A MeshCollider is added only to objects that carry a MeshFilter, and only when
                // the target asks for a runtime collider.
                if (t.GetComponent<MeshFilter>() != null && areaTargetBehaviour.RuntimeCollider)
                {
                    t.gameObject.AddComponent<MeshCollider>();
                }
            });
            return prefab;
        }

        private static SimulatedObject CreatePCAreaTargetSimulationRepresentation(
            AreaTargetBehaviour areaTargetBehaviour, SimulatedVisibilty visibility)
        {
            // An empty root at the target's pose and layer holds the point cloud and the optional
            // occlusion mesh as children.
            var simulatedPointCloud = new GameObject();
            SetSimulatedObjectTransform(simulatedPointCloud, areaTargetBehaviour.gameObject);

            var pointCloudModel = PointCloudModelCreator.LoadPointCloud(out _, areaTargetBehaviour.DataSetName,
                areaTargetBehaviour.mAuthoringModelPath, areaTargetBehaviour.gameObject.transform,
                areaTargetBehaviour.RuntimeOcclusion);

            // The model is hidden before reparenting. SetParent keeps its world pose, so the
            // loader's placement relative to the target transform is preserved.
            HideGameObjectsWithFlagRecursively(pointCloudModel);
            pointCloudModel.transform.SetParent(simulatedPointCloud.transform);

            // The occlusion mesh is loaded only when RuntimeCollider is on, from
            // "Assets/Editor/Vuforia/" joined with mOcclusionModelPath.
            if (areaTargetBehaviour.RuntimeCollider)
            {
                var occlusionModelPath =
                    PosixPath.Join("Assets/Editor/Vuforia/", areaTargetBehaviour.mOcclusionModelPath);

                var simulatedOcclusionModel =
                    MeshSetModelCreator.LoadMeshSet(areaTargetBehaviour.DataSetName, occlusionModelPath,
                        areaTargetBehaviour.transform, DataSet.StorageType.STORAGE_APPRESOURCE,
                        areaTargetBehaviour.RuntimeCollider);

                HideGameObjectsWithFlagRecursively(simulatedOcclusionModel);
                simulatedOcclusionModel.transform.SetParent(simulatedPointCloud.transform);
            }

            return new SimulatedObject(simulatedPointCloud, visibility);
        }

        internal static SimulatedObject CreateCylinderTargetSimulationRepresentation(
            CylinderTargetBehaviour cylinderTarget, SimulatedVisibilty visibility)
        {
            // The copy takes the original's renderer, mesh, collider and pose first. Only then is
            // the original's MeshRenderer disabled, so the simulated copy is the one that shows.
            var originalGameObject = cylinderTarget.gameObject;

            var newGameObject = new GameObject();

            CopyComponent<MeshRenderer>(newGameObject, originalGameObject);
            CopyComponent<MeshFilter>(newGameObject, originalGameObject);
            SetCollider(newGameObject);
            SetSimulatedObjectTransform(newGameObject, originalGameObject);

            if (cylinderTarget.GetComponent<MeshRenderer>() != null)
            {
                cylinderTarget.GetComponent<MeshRenderer>().enabled = false;
            }


            return new SimulatedObject(newGameObject, visibility);
        }

        internal static SimulatedObject CreateObjectTargetSimulationRepresentation(ObjectTargetBehaviour objectTarget,
            SimulatedVisibilty visibility)
        {
            return new SimulatedObject(
                CreateBoundingBoxLikeRepresentation(objectTarget.transform.position, objectTarget.mBBoxMin,
                    objectTarget.mBBoxMax, objectTarget.gameObject.name), visibility);
        }

        internal static SimulatedObject CreateImageTargetSimulationRepresentation(ImageTargetBehaviour imageTarget,
            SimulatedVisibilty visibility)
        {
            // Only PREDEFINED image targets get a representation. Other types return null itself
            // rather than a SimulatedObject wrapping null, so callers must handle both. The
            // original's renderer is left enabled here.
            if (!imageTarget.ImageTargetType.Equals(ImageTargetType.PREDEFINED))
            {
                return null;
            }

            var originalGameObject = imageTarget.gameObject;

            var newGameObject = new GameObject();

            CopyComponent<MeshRenderer>(newGameObject, originalGameObject);
            CopyComponent<MeshFilter>(newGameObject, originalGameObject);
            SetCollider(newGameObject);
            SetSimulatedObjectTransform(newGameObject, originalGameObject);

            return new SimulatedObject(newGameObject, visibility);
        }

        internal static SimulatedObject CreateVuMarkSimulationRepresentation(VuMarkBehaviour vumarkTarget,
            SimulatedVisibilty visibility)
        {
            // Same construction as the image target path, but with no type check.
            var originalGameObject = vumarkTarget.gameObject;

            var newGameObject = new GameObject();

            CopyComponent<MeshRenderer>(newGameObject, originalGameObject);
            CopyComponent<MeshFilter>(newGameObject, originalGameObject);
            SetCollider(newGameObject);
            SetSimulatedObjectTransform(newGameObject, originalGameObject);

            return new SimulatedObject(newGameObject, visibility);
        }

        internal static SimulatedObject CreateMultiTargetSimulationRepresentation(MultiTargetBehaviour multiTarget,
            SimulatedVisibilty visibility)
        {
            // The returned root holds the collider at the target's pose. A second child root
            // mirrors the "ChildTargets" transform and receives the copied child tree. If
            // "ChildTargets" is absent, that child root stays empty.
            var originalGameObject = multiTarget.gameObject;

            var newGameObject = new GameObject();

            SetCollider(newGameObject);
            SetSimulatedObjectTransform(newGameObject, originalGameObject);

            var simulationElementRoot = new GameObject();
            simulationElementRoot.transform.SetParent(newGameObject.transform);

            if (originalGameObject.transform.Find("ChildTargets") != null)
            {
                SetSimulatedObjectTransform(simulationElementRoot, originalGameObject.transform.Find("ChildTargets").gameObject);
                CopyChildTargets(simulationElementRoot, originalGameObject.transform.Find("ChildTargets").gameObject);
                // Only direct children of "ChildTargets" have their renderers disabled, while
                // CopyChildTargets recurses through all depths.
                DisableRenderers(originalGameObject.transform.Find("ChildTargets"));
            }

            return new SimulatedObject(newGameObject, visibility);
        }

        internal static SimulatedObject CreateModelTargetSimulationRepresentation(ModelTargetBehaviour modelTarget,
            SimulatedVisibilty visibility)
        {
            // The model path is prefixed with "Assets/" to form the project path handed to
            // LoadPrefab.
            var modelPath = VuforiaRuntimeUtilities.GetModelPath(modelTarget.DataSetName, modelTarget.TrackableName,
                false);
            var fullPath = "Assets/" + modelPath;

            var newGameObject = PlayModeEditorUtility.Instance.LoadPrefab(fullPath);
            if (newGameObject != null)
            {
                //make prefab diffuse
                var diffuseShader = Shader.Find("Custom/CameraDiffuse");
                if (diffuseShader)
                {
                    var diffuseMat = new Material(diffuseShader);
                    if (diffuseMat != null)
                    {
                        foreach (var renderer in newGameObject.GetComponentsInChildren<Renderer>())
                        {
                            renderer.sharedMaterial = diffuseMat;
                        }
                    }
                }

                newGameObject.name = modelTarget.TrackableName;
                SetCollider(newGameObject);
                SetSimulatedObjectTransform(newGameObject, modelTarget.gameObject);
            }
            else
            {
                Debug.LogWarning("We couldn't find the prefab of \"" + modelTarget.name + "\" at \"" + fullPath +
                                 "\" ");
                newGameObject = CreateBoundingBoxLikeRepresentation(modelTarget.transform.position, modelTarget.mBBoxMin,
                    modelTarget.mBBoxMax, modelTarget.name);
            }

            return new SimulatedObject(newGameObject, visibility);
        }

        /// <summary>
        /// Each child gets a new GameObject that is parented first and then given the original's
        /// world position and rotation, and its name ends up as the original name plus "
        /// (simulated)". Children without a renderer or mesh become empty transforms, so the
        /// hierarchy shape is kept. No colliders are added to children.
        /// </summary>
        private static void CopyChildTargets(GameObject newMultiTarget, GameObject originalMultiTarget)
        {
            var numberOfChilds = originalMultiTarget.transform.childCount;
            for (var i = 0; i < numberOfChilds; i++)
            {
                var newChild = new GameObject();
                var originalChild = originalMultiTarget.transform.GetChild(i).gameObject;
                newChild.name = originalChild.name;
                newChild.transform.SetParent(newMultiTarget.transform);
                SetSimulatedObjectTransform(newChild, originalChild);

                CopyComponent<MeshRenderer>(newChild, originalChild);
                CopyComponent<MeshFilter>(newChild, originalChild);

                if (originalChild.transform.childCount > 0)
                {
                    CopyChildTargets(newChild, originalChild);
                }
            }
        }

        private static GameObject CreateBoundingBoxLikeRepresentation(Vector3 targetPosition, Vector3 mBBoxMin,
            Vector3 mBBoxMax, string targetName)
        {
            // The root takes the target's position but keeps identity rotation and unit scale, so
            // the box is axis-aligned in world space.
            var newGameObject = new GameObject();

            newGameObject.transform.position = targetPosition;

            //create Cube(Bounding Box) as visual representation of object target
            var boundingBox = GameObject.CreatePrimitive(PrimitiveType.Cube);
            boundingBox.transform.SetParent(newGameObject.transform);

            // The cube is scaled to the absolute extents and centred on the midpoint. For example,
            // min (-0.1, 0, -0.05) and max (0.1, 0.2, 0.05) give a scale of (0.2, 0.2, 0.1) and a
            // local position of (0, 0.1, 0).
            var dimensionsXYZ = new Vector3(Mathf.Abs(mBBoxMax.x - mBBoxMin.x), Mathf.Abs(mBBoxMax.y - mBBoxMin.y),
                Mathf.Abs(mBBoxMax.z - mBBoxMin.z));
            var centerXYZ = (mBBoxMax + mBBoxMin) / 2;

            boundingBox.transform.localScale = dimensionsXYZ;
            boundingBox.transform.localPosition = centerXYZ;

            // option: add Collider to object target
            var colliderComponent = newGameObject.AddComponent<BoxCollider>();
            colliderComponent.size = new Vector3(0.05f, 0.05f, 0.05f);
            colliderComponent.isTrigger = true;
            colliderComponent.center = Vector3.zero;

            // The layer is applied after the cube is parented, so the recursive layer change
            // covers the cube too.
            AddLayerToSimulatedObject(newGameObject);
            newGameObject.name = targetName + " (simulated)";
            boundingBox.name = "Bounding box";
            // A new material is made per call with the shader looked up by name, coloured blue at
            // a quarter opacity.
            var boundingBoxMaterial = new Material(Shader.Find("Transparent/VertexLit with Z"))
            {
                color = new Color(0, 0, 1, 0.25f)
            };

            boundingBox.GetComponent<MeshRenderer>().sharedMaterial = boundingBoxMaterial;

            return newGameObject;
        }

        /// <summary>
        /// Does nothing when the source lacks a T, so copies of targets without a renderer or mesh
        /// simply end up without one.
        /// </summary>
        private static void CopyComponent<T>(GameObject newImageTarget, GameObject imageTargetGameObject) where T : Component
        {
            var originalComponent = imageTargetGameObject.GetComponent<T>();

            if (originalComponent == null)
            {
                return;
            }

            PlayModeEditorUtility.Instance.CopyAndPasteComponentToTarget(originalComponent, newImageTarget);
        }

        /// <summary>
        /// World position and rotation are copied, but localScale is copied as a local value. The
        /// result matches the original's size only when both objects sit under equally scaled
        /// parents.
        /// </summary>
        private static void SetSimulatedObjectTransform(GameObject simulatedObject, GameObject originalObject)
        {
            simulatedObject.name = originalObject.name + " (simulated)";
            simulatedObject.transform.position = originalObject.transform.position;
            simulatedObject.transform.rotation = originalObject.transform.rotation;
            simulatedObject.transform.localScale = originalObject.transform.localScale;
            AddLayerToSimulatedObject(simulatedObject);
        }

        /// <summary>
        /// Same hiding as the GLB path, but without adding colliders.
        /// </summary>
        private static void HideGameObjectsWithFlagRecursively(GameObject prefab)
        {
            const HideFlags flags = HideFlags.HideAndDontSave;
            prefab.hideFlags = flags;

            prefab.transform.ApplyToAllChildrenRecursive(t =>
            {
                t.gameObject.hideFlags = flags;
            });
        }

        private static void ResetLocalTransform(GameObject prefab)
        {
            prefab.transform.localPosition = Vector3.zero;
            prefab.transform.localScale = Vector3.one;
            prefab.transform.localRotation = Quaternion.identity;
        }

        /// <summary>
        /// The check may create the PhysicalWorld layer through the editor utility. If it reports
        /// any error, such as all 24 user slots being named, the objects silently keep their
        /// current layer.
        /// </summary>
        private static void AddLayerToSimulatedObject(GameObject rootObject)
        {
            if (SimulatorOcclusionLayerHandler.IsVuforiaLayerMaskAvailable() == layerErrorMessage.NOTHING)
            {
                var vuforiaLayerMask = LayerMask.NameToLayer(SimulatorOcclusionLayerHandler.VUFORIA_PHYSICAL_LAYER);
                ChangeLayer(rootObject.transform, vuforiaLayerMask);
            }
        }

        /// <summary>
        /// The value is a layer index from NameToLayer, written to the root and then to every
        /// descendant.
        /// </summary>
        private static void ChangeLayer(Transform root, int mask)
        {
            root.gameObject.layer = mask;
            root.ApplyToAllChildrenRecursive(t =>
            {
                t.gameObject.layer = mask;
            });
        }

        /// <summary>
        /// Each call adds a new 0.05-unit trigger box at the local origin, so the object registers
        /// overlaps without any physical collision response.
        /// </summary>
        private static void SetCollider(GameObject newGameObject)
        {
            var colliderComponent = newGameObject.AddComponent<BoxCollider>();
            colliderComponent.size = new Vector3(0.05f, 0.05f, 0.05f);
            colliderComponent.isTrigger = true;
            colliderComponent.center = Vector3.zero;
        }

        /// <summary>
        /// Only the immediate children of childRoot are checked. Deeper descendants keep their
        /// renderers enabled.
        /// </summary>
        private static void DisableRenderers(Transform childRoot)
        {
            for (var i = 0; i < childRoot.childCount; i++)
            {
                if (childRoot.GetChild(i).GetComponent<MeshRenderer>() != null)
                {
                    childRoot.GetChild(i).GetComponent<MeshRenderer>().enabled = false;
                }
            }
        }
    }
}
