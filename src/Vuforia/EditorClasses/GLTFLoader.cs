/*
 * Builds a Unity GameObject hierarchy from a glTF JSON document whose binary buffer files are
 * supplied in memory, and saves each mesh primitive into the project as a Mesh asset. LoadGLTFFile
 * parses the JSON and walks each scene's root nodes. AddGameObject recurses through child nodes
 * and, for each primitive of each referenced mesh, creates a child object that renders it with
 * modelMaterial. Nodes, meshes, accessors, buffer views and buffers are parsed lazily on first
 * reference and cached in dictionaries keyed by their id string; LoadGLTFFile resets these caches
 * and the base path at its start. The glTF major version decides whether ids are object keys (1.x)
 * or array indices (2.x) and where byte strides are read.
 */
using System.Collections.Generic;
using UnityEditor;
using UnityEngine;
using System;
using System.Linq;


namespace Vuforia.EditorClasses
{
	/// <summary>
	/// Keeps per-load state in its fields, so an instance should run one LoadGLTFFile at a time.
	/// modelMaterial and unityMeshesFolderName are read during mesh creation and must be set before
	/// loading.
	/// </summary>
	class GLTFLoader
	{
        /// <summary>
        /// Root node ids of one scene, as strings: object keys in glTF 1.x, decimal array indices
        /// such as "0" in 2.x.
        /// </summary>
        public class GLTFScene
		{
			public List<string> nodes {get;set;}
		}

		/// <summary>
		/// When useMatrix is true, matrix holds a non-identity transform and translation, rotation
		/// and scale stay null. Otherwise those three lists are filled from the node's JSON, and
		/// any matrix present was an identity. For 2.x files meshes holds at most one id; for 1.x
		/// it may hold any number.
		/// </summary>
		public class GLTFNode
		{
			public List<string> children {get;set;}
			public string name {get;set;}

			public List<float> matrix {get;set;}
			public List<float> scale {get;set;}
			public List<float> rotation {get;set;}
			public List<float> translation {get;set;}

			public bool useMatrix {get;set;}


			public List<string> meshes {get;set;}


		}

		/// <summary>
		/// Any of these arrays stays null when its attribute is absent or its buffer bytes were not
		/// supplied. indices also stays null for component types other than 5121, 5123 and 5125.
		/// </summary>
		public class GLTFPrimitive
		{
			public string name {get;set;}

			public Vector3[] vertices {get;set;}
			public Vector3[] normals {get;set;}
			public Vector2[] texcoords {get;set;}

			public int[] indices {get;set;}
		}


		public class GLTFMesh
		{
			public string name {get;set;}

			public List<GLTFPrimitive> primitives {get;set;}
		}


		/// <summary>
		/// byteStride here only matters for glTF 1.x, because GetByteStride takes the buffer view's
		/// stride for 2.x. A stride of 0 means it was absent, and the ByteArrayTo converters then
		/// fall back to tightly packed elements.
		/// </summary>
		public class GLTFAccessor
		{

			public string bufferView {get;set;}

			public int byteOffset {get;set;}
			public int byteStride {get;set;}
			public int componentType {get;set;}
			public int count {get;set;}
			public List<double> max {get;set;}
			public List<double> min {get;set;}
			public string type {get;set;}
		}


		/// <summary>
		/// uri is both the relative path resolved by ReadBinaryFile and the key under which that
		/// file's bytes are stored in mBuffersContent.
		/// </summary>
		public class GLTFBuffer
		{

			public int byteLength {get;set;}
			public string type {get;set;}
			public string uri {get;set;}
		}

		public class GLTFBufferView
		{
			public string buffer {get;set;}

			public int byteLength {get;set;}
			public int byteOffset {get;set;}
			public int byteStride {get;set;} // this is given based on version 2.0 of the glTF spec
			public int target {get;set;}
		}

        /// <summary>
        /// One material shared by every MeshRenderer created during loading.
        /// </summary>
        public Material modelMaterial;
        /// <summary>
        /// Prefixed directly to "/meshN.asset" to form each saved mesh's asset path.
        /// </summary>
        public string unityMeshesFolderName;

        /// <summary>
        /// Parsed glTF document; the Get* lookups read their sections from it on demand.
        /// </summary>
        private JSONNode mJsonRootNode = null;

        /// <summary>
        /// Lazy caches keyed by the id string as it appears in the JSON. They are cleared at the
        /// start of each load, so ids from one file never resolve to objects from another.
        /// </summary>
        private Dictionary<string, GLTFBuffer> mBuffers = new Dictionary<string, GLTFBuffer>();
        private Dictionary<string, GLTFBufferView> mBufferViews = new Dictionary<string, GLTFBufferView>();
        private Dictionary<string, GLTFAccessor> mAccessors = new Dictionary<string, GLTFAccessor>();
        private Dictionary<string, GLTFMesh> mMeshes = new Dictionary<string, GLTFMesh>();
        private Dictionary<string, GLTFNode> mNodes = new Dictionary<string, GLTFNode>();

        /// <summary>
        /// Buffer bytes keyed by buffer uri, filled as a side effect of the first GetBuffer for
        /// that buffer. A buffer whose file was missing or empty gets no entry, and reads from it
        /// then leave the primitive's array null.
        /// </summary>
        private Dictionary<string, byte[]> mBuffersContent = new Dictionary<string, byte[]>();
        /// <summary>
        /// The caller's map from path to file bytes; each load replaces the previous reference.
        /// </summary>
        private Dictionary<string, byte[]> mDataFilesDictionary = new Dictionary<string, byte[]>();

        /// <summary>
        /// Directory part of the glTF path, prepended to buffer uris to form lookup keys.
        /// </summary>
        private string mPrependPath = "";
        private string mFilePath = "";
        /// <summary>
        /// Number in mesh asset file names. It is not reset between loads, so a reused loader keeps
        /// numbering upward from the previous load.
        /// </summary>
        private int mMeshCounter = 0;
        /// <summary>
        /// Set from asset.version on each load; its Major value selects 1.x or 2.x handling
        /// throughout.
        /// </summary>
        private Version mGltfVersion = new Version(1,0);

        /// <summary>
        /// Target codes read only by GetTargetAsString for readable names.
        /// </summary>
        private static readonly int ARRAY_BUFFER = 34962;
        private static readonly int ELEMENT_ARRAY_BUFFER = 34963;

        /// <summary>
        /// Resets the caches, parses the JSON and builds every scene beneath one new root object
        /// named after the file. filePath must contain a '/' or '\' separator, because the
        /// directory part is cut at the last one. Example: "Models/car.gltf" gives base path
        /// "Models" and root name "car".
        /// </summary>
        public GameObject LoadGLTFFile(string filePath, string jsonString, Dictionary<string, byte[]> dataFilesDictionary)
        {
            mJsonRootNode = null;

            mMeshes.Clear();
            mAccessors.Clear();
            mBuffers.Clear();
            mBufferViews.Clear();
            mBuffersContent.Clear();
            mNodes.Clear();

            mDataFilesDictionary = dataFilesDictionary;

            // remove file name
            mPrependPath = filePath.Substring(0, filePath.LastIndexOfAny( new char [] {'/', '\\'}));

            mJsonRootNode = JSONNode.Parse(jsonString);
            JSONNode assetNode = mJsonRootNode["asset"];
            // The version must be known before any lookup below, because it controls how ids
            // resolve and which stride is used.
            mGltfVersion = ExtractVersion(assetNode["version"]);

            GameObject rootTransformGO = new GameObject() { name = filePath.Substring(filePath.LastIndexOfAny( new char [] {'/', '\\'}) + 1).Replace(".gltf", "") };

            // All scenes are placed under the same root, so a file with several scenes produces
            // them side by side rather than choosing one.
            foreach(JSONNode sceneId in mJsonRootNode["scenes"].Children)
            {
                Debug.Log("Reading 3D model scene...");
                ParseScene(sceneId, rootTransformGO.transform);
            }

            rootTransformGO.transform.localPosition = Vector3.zero;
            rootTransformGO.transform.localRotation = Quaternion.identity;
            // The negative X scale mirrors the whole model along X. It is applied to the root
            // only, so the node transforms beneath keep their glTF values.
            rootTransformGO.transform.localScale = new Vector3(-1, 1, 1);

            return rootTransformGO;
        }

        /// <summary>
        /// Removes every double quote and trims, so a quoted JSON string and a bare number both end
        /// up as their plain text. Example: a value printing as "mesh_0" in quotes yields mesh_0,
        /// and 3 yields "3". null maps to null, which lets callers supply defaults with ??.
        /// </summary>
        private static string GetStringValue(System.Object obj)
        {
            if (obj == null) {
                return null;
            }

            return obj.ToString().Replace("\"", "").Trim();
        }

        /// <summary>
        /// Strips surrounding quotes and parses with System.Version, which needs at least
        /// major.minor form such as "2.0"; a bare "2" makes the constructor throw.
        /// </summary>
        private static Version ExtractVersion(JSONNode version)
        {
            return new Version(version.ToString().Trim(new char[] {'"'}));
        }


        // this also reads the actual binary file.
        private GLTFBuffer ParseBuffer(JSONNode bufferNode)
        {
            GLTFBuffer buffer = new GLTFBuffer();
            buffer.byteLength = bufferNode["byteLength"].ToInt;
            buffer.type = GetStringValue(bufferNode["type"]);
            buffer.uri = GetStringValue(bufferNode["uri"]); // this is basically a relative path to a binary file.

            // read in the binary file!
            byte[] byteArray = ReadBinaryFile(buffer.uri);
            // Only non-empty content is cached. A missing file therefore leaves no entry, and
            // every attribute that reads from this buffer is skipped later instead of failing
            // here.
            if (byteArray != null && byteArray.Length > 0)
            {
                mBuffersContent[buffer.uri] = byteArray;
            }

            return buffer;
        }

        /// <summary>
        /// Reads where the view lies within its buffer; an element's final position adds this
        /// byteOffset to the accessor's own byteOffset.
        /// </summary>
        private GLTFBufferView ParseBufferView(JSONNode bufferViewNode)
        {
            GLTFBufferView bufferView = new GLTFBufferView();
            bufferView.buffer = GetStringValue(bufferViewNode["buffer"]);
            bufferView.byteLength = bufferViewNode["byteLength"].ToInt;
            bufferView.byteOffset = bufferViewNode["byteOffset"].ToInt;

            // Zero stands for an absent stride, which the converters treat as tightly packed.
            bufferView.byteStride = 0;
            if (bufferViewNode["byteStride"] != null) {
                bufferView.byteStride = bufferViewNode["byteStride"].ToInt;
            }

            bufferView.target = bufferViewNode["target"].ToInt;

            return bufferView;
        }

        /// <summary>
        /// componentType is the numeric code tested in ParseMesh when decoding indices (5121, 5123
        /// or 5125).
        /// </summary>
        private GLTFAccessor ParseAccessor(JSONNode accessorNode)
        {
            GLTFAccessor accessor = new GLTFAccessor();
            accessor.bufferView = GetStringValue(accessorNode["bufferView"]);
            accessor.byteOffset = accessorNode["byteOffset"].ToInt;

            accessor.byteStride = 0;
            if (accessorNode["byteStride"] != null) {
                accessor.byteStride = accessorNode["byteStride"].ToInt;
            }

            accessor.componentType = accessorNode["componentType"].ToInt;
            accessor.type = GetStringValue(accessorNode["type"]);
            accessor.count = accessorNode["count"].ToInt;

            return accessor;
        }

        /// <summary>
        /// glTF 2.0 moved byteStride from accessors to buffer views. Major versions above 1
        /// therefore read the view and 1.x reads the accessor; either may be 0.
        /// </summary>
        private int GetByteStride(GLTFAccessor accessor, GLTFBufferView bufferView)
        {
            if (mGltfVersion.Major > 1)
            {
                return bufferView.byteStride;

            }

            return accessor.byteStride;
        }

        /// <summary>
        /// Resolves each attribute through accessor, buffer view and buffer, then decodes the
        /// bytes. Only primitives that have both attributes and indices are kept, so non-indexed
        /// primitives are dropped. Primitive names number them within the mesh, e.g.
        /// "Body_primitive_0", "Body_primitive_1", and a mesh without a name becomes "UnnamedMesh".
        /// </summary>
        private GLTFMesh ParseMesh(JSONNode meshNode)
        {
            GLTFMesh mesh = new GLTFMesh();
            mesh.name = GetStringValue(meshNode["name"]) ?? "UnnamedMesh";
            mesh.primitives = new List<GLTFPrimitive>();
            JSONArray primitiveNodes = meshNode["primitives"].ToArray;
            foreach(JSONNode primitiveNode in primitiveNodes)
            {
                JSONNode attributes = primitiveNode["attributes"];
                JSONNode indices = primitiveNode["indices"];
                if (attributes != null && indices != null)
                {
                    GLTFPrimitive primitive = new GLTFPrimitive();
                    primitive.name = mesh.name + "_primitive_" + mesh.primitives.Count;
                    mesh.primitives.Add(primitive);

                    // POSITION

                    JSONNode positionNode = attributes["POSITION"];
                    JSONNode normalNode = attributes["NORMAL"];
                    // Only the first UV set, TEXCOORD_0, is read.
                    JSONNode texCoordNode = attributes["TEXCOORD_0"];

                    // The start offset is accessor.byteOffset plus bufferView.byteOffset. For
                    // example, an accessor at 12 in a view at 100 is read from byte 112 of the
                    // buffer file. Positions, normals and texture coordinates are always decoded
                    // as 32-bit floats, whatever the accessor's componentType.
                    if (positionNode != null)
                    {
                        string accessorId = GetStringValue(positionNode);
                        GLTFAccessor accessor = GetAccessor(accessorId);
                        GLTFBufferView bufferView = GetBufferView(accessor.bufferView);
                        GLTFBuffer buffer = GetBuffer(bufferView.buffer);
                        if (mBuffersContent.ContainsKey(buffer.uri))
                        {
                            byte[] byteArray = mBuffersContent[buffer.uri];
                            primitive.vertices = ByteArrayToVector3Array(byteArray, accessor.byteOffset + bufferView.byteOffset, GetByteStride(accessor, bufferView), accessor.count);
                        }
                    }

                    if (normalNode != null)
                    {
                        string accessorId = GetStringValue(normalNode);
                        GLTFAccessor accessor = GetAccessor(accessorId);
                        GLTFBufferView bufferView = GetBufferView(accessor.bufferView);
                        GLTFBuffer buffer = GetBuffer(bufferView.buffer);
                        if (mBuffersContent.ContainsKey(buffer.uri))
                        {
                            byte[] byteArray = mBuffersContent[buffer.uri];
                            primitive.normals = ByteArrayToVector3Array(byteArray, accessor.byteOffset + bufferView.byteOffset, GetByteStride(accessor, bufferView), accessor.count);
                        }
                    }

                    if (texCoordNode != null)
                    {
                        string accessorId = GetStringValue(texCoordNode);
                        GLTFAccessor accessor = GetAccessor(accessorId);
                        GLTFBufferView bufferView = GetBufferView(accessor.bufferView);
                        GLTFBuffer buffer = GetBuffer(bufferView.buffer);
                        if (mBuffersContent.ContainsKey(buffer.uri))
                        {
                            byte[] byteArray = mBuffersContent[buffer.uri];
                            primitive.texcoords = ByteArrayToVector2Array(byteArray, accessor.byteOffset + bufferView.byteOffset, GetByteStride(accessor, bufferView), accessor.count);
                        }
                    }

                    if (indices != null)
                    {
                        string accessorId = GetStringValue(indices);
                        GLTFAccessor accessor = GetAccessor(accessorId);
                        GLTFBufferView bufferView = GetBufferView(accessor.bufferView);
                        GLTFBuffer buffer = GetBuffer(bufferView.buffer);
                        if (mBuffersContent.ContainsKey(buffer.uri))
                        {
                            byte[] byteArray = mBuffersContent[buffer.uri];

                            // 5121 is UNSIGNED_BYTE: one byte per index, copied in sequence with
                            // no stride applied.
                            if (accessor.componentType == 5121)
                            {
                                // just directly marshal the array
                                int startOffset = accessor.byteOffset + bufferView.byteOffset;
                                primitive.indices = new int[accessor.count];
                                for(int i = 0 ; i < accessor.count ; i++)
                                {
                                    primitive.indices[i] = byteArray[startOffset + i];
                                }
                            }
                            else if (accessor.componentType == 5123)
                            {
                                // 5123 is UNSIGNED_SHORT: two bytes per index, widened to int so
                                // every index type ends in the same int[] that Mesh.triangles
                                // takes.
                                ushort[] unsignedShortArr = ByteArrayToUShortArray(byteArray, accessor.byteOffset + bufferView.byteOffset, GetByteStride(accessor, bufferView), accessor.count);

                                // unsigned short to int array
                                primitive.indices = new int[unsignedShortArr.Length];
                                for(int i = 0 ; i < unsignedShortArr.Length ; i++)
                                {
                                    primitive.indices[i] = unsignedShortArr[i];
                                }
                            }
                            else if (accessor.componentType == 5125)
                            {
                                // 5125 is UNSIGNED_INT: four bytes per index, cast to int for
                                // Mesh.triangles.
                                uint[] unsignedUIntArr = ByteArrayToUIntArray(byteArray, accessor.byteOffset + bufferView.byteOffset, GetByteStride(accessor, bufferView), accessor.count);

                                // unsigned int to int array
                                primitive.indices = new int[unsignedUIntArr.Length];
                                for(int i = 0 ; i < unsignedUIntArr.Length ; i++)
                                {
                                    primitive.indices[i] = (int) unsignedUIntArr[i];
                                }
                            }
                        }
                    }
                }
            }
            return mesh;
        }

        /// <summary>
        /// Null input is logged and returns null, which callers treat as a missing node.
        /// </summary>
        private GLTFNode ParseNode(JSONNode jsonNode)
        {
            if (jsonNode == null) {
                Debug.Log ("JSON Node is NULL.");
                return null;
            }
            GLTFNode node = new GLTFNode();
            node.name = (string) jsonNode["name"];

            // matrix overrides all other transforms.

            JSONNode matrixNode = jsonNode["matrix"];
            node.useMatrix = false;
            // A matrix recognised as an identity is treated as absent, so the node falls back to
            // translation, rotation and scale. Any matrix not recognised as an identity is used
            // instead of them.
            if (matrixNode != null && !string.IsNullOrEmpty(matrixNode.ToString()))
            {
                node.matrix = ParseFloatArray(jsonNode["matrix"]);
                node.useMatrix = !IsIdentityMatrix(node.matrix);
            }


            if (!node.useMatrix)
            {
                node.translation = ParseFloatArray(jsonNode["translation"]);
                node.rotation = ParseFloatArray(jsonNode["rotation"]);
                node.scale = ParseFloatArray(jsonNode["scale"]);
                node.useMatrix = false;
            }
            node.children = ParseStringArray(jsonNode["children"]);
            // 2.x nodes name one mesh by index under "mesh", while 1.x nodes list mesh ids under
            // "meshes". Both end up in the same list, so AddGameObject handles them alike.
            if (mGltfVersion.Major > 1) {
                if (node.meshes == null) {
                    node.meshes = new List<string>();
                }
                JSONNode mesh = jsonNode["mesh"];
                if (mesh != null) {
                    node.meshes.Add((string)mesh);
                }
            } else {
                node.meshes = ParseStringArray(jsonNode["meshes"]);
            }
            return node;
        }

        /// <summary>
        /// Each listed root node becomes a direct child of sceneParent, built with isRoot set so
        /// progress is reported at this level.
        /// </summary>
        private void ParseScene(JSONNode jsonSceneNode, Transform sceneParent)
        {
            GLTFScene scene = new GLTFScene();
            scene.nodes = ParseStringArray(jsonSceneNode["nodes"]);

            foreach (string nodeId in scene.nodes)
            {
                GLTFNode node = GetGLTFNode(nodeId);
                if (node != null) {
                    AddGameObject(nodeId, node, sceneParent, true);
                }
            }
        }

        /// <summary>
        /// In 2.x, sections are arrays indexed by the parsed number; in 1.x they are objects keyed
        /// by name. Example: id "3" reads element 3 in a 2.x file and the property "3" in a 1.x
        /// file.
        /// </summary>
        private JSONNode GetNodeForKey(string id, JSONNode nodeGroup)
        {
            JSONNode jsonNode = null;
            if (mGltfVersion.Major > 1) {
                int index = VuforiaUtilities.ParseInt(id);
                jsonNode = nodeGroup[index];
            } else {
                jsonNode = nodeGroup[id];
            }
            return jsonNode;
        }

        /// <summary>
        /// Returns the cached node, or parses and caches it. Failed lookups are logged, return null
        /// and are not cached. A node shared by several parents is parsed once but still produces a
        /// GameObject wherever it is referenced.
        /// </summary>
        private GLTFNode GetGLTFNode(string nodeId)
        {
            if (mNodes.ContainsKey(nodeId))
            {
                return mNodes[nodeId];
            }

            JSONNode nodesNode = mJsonRootNode["nodes"];
            if(nodesNode != null)
            {
                JSONNode nodeNode = GetNodeForKey(nodeId, nodesNode);
                if (nodeNode == null) {
                    Debug.LogError("Node not found: " + nodeId);
                    return null;
                }
                GLTFNode nodeObj = ParseNode(nodeNode);
                mNodes[nodeId] = nodeObj;
                return nodeObj;
            } else {
                Debug.LogError("Node not found: " + nodeId);
                return null;
            }
        }

        /// <summary>
        /// Same cache-or-parse pattern for meshes. A mesh referenced by several nodes is parsed
        /// once, but AddGameObject still writes a new Mesh asset for each reference.
        /// </summary>
        private GLTFMesh GetGLTFMesh(string meshId)
        {
            if (mMeshes.ContainsKey(meshId))
            {
                return mMeshes[meshId];
            }

            JSONNode meshesNode = mJsonRootNode["meshes"];
            if(meshesNode != null)
            {
                JSONNode meshNode = GetNodeForKey(meshId, meshesNode);
                if (meshNode == null) {
                    Debug.LogError("Mesh not found: " + meshId);
                    return null;
                }
                GLTFMesh meshObject = ParseMesh(meshNode);
                mMeshes[meshId] = meshObject;
                return meshObject;
            } else {
                Debug.LogError("Mesh not found: " + meshId);
                return null;
            }
        }

        /// <summary>
        /// Same pattern; an accessor shared by several primitives is parsed once per load.
        /// </summary>
        private GLTFAccessor GetAccessor(string accessorId)
        {
            if (mAccessors.ContainsKey(accessorId))
            {
                return mAccessors[accessorId];
            }

            JSONNode accessorsNode = mJsonRootNode["accessors"];
            if(accessorsNode != null)
            {
                JSONNode accessorNode = GetNodeForKey(accessorId, accessorsNode);
                if (accessorNode == null) {
                    Debug.LogError("Accessor not found: " + accessorId);
                    return null;
                }

                GLTFLoader.GLTFAccessor accessor = ParseAccessor(accessorNode);
                mAccessors[accessorId] = accessor;
                return accessor;
            } else {
                Debug.LogError("Accessor not found: " + accessorId);
                return null;
            }
        }

        /// <summary>
        /// Same pattern for buffer views.
        /// </summary>
        private GLTFBufferView GetBufferView(string bufferViewId)
        {
            if (mBufferViews.ContainsKey(bufferViewId))
            {
                return mBufferViews[bufferViewId];
            }

            JSONNode bufferViewsNode = mJsonRootNode["bufferViews"];
            if(bufferViewsNode != null)
            {
                JSONNode bufferViewNode = GetNodeForKey(bufferViewId, bufferViewsNode);
                if (bufferViewNode == null) {
                    Debug.LogError("BufferView not found: " + bufferViewId);
                    return null;
                }
                GLTFLoader.GLTFBufferView bufferView = ParseBufferView(bufferViewNode);
                mBufferViews[bufferViewId] = bufferView;
                return bufferView;
            } else {
                Debug.LogError("BufferView not found: " + bufferViewId);
                return null;
            }
        }

        /// <summary>
        /// The first lookup of a buffer also loads its file bytes through ParseBuffer, so buffer
        /// contents become available only once some attribute refers to them.
        /// </summary>
        private GLTFLoader.GLTFBuffer GetBuffer(string bufferId)
        {
            if (mBuffers.ContainsKey(bufferId))
            {
                return mBuffers[bufferId];
            }

            JSONNode buffersNode = mJsonRootNode["buffers"];
            if(buffersNode != null)
            {
                JSONNode bufferNode = GetNodeForKey(bufferId, buffersNode);
                if (bufferNode == null) {
                    Debug.LogError("Buffer not found: " + bufferId);
                    return null;
                }
                GLTFLoader.GLTFBuffer bufferObject = ParseBuffer(bufferNode);
                mBuffers[bufferId] = bufferObject;
                return bufferObject;
            } else {
                Debug.LogError("Buffer not found: " + bufferId);
                return null;
            }
        }

        /// <summary>
        /// Creates the object for one node under parentTransform and applies its local transform.
        /// It then attaches one child object per mesh primitive and recurses into child nodes. A
        /// null node, including a child id that could not be found, is logged and skipped here.
        /// </summary>
        private void AddGameObject(string nodeId, GLTFNode gltfNode, Transform parentTransform, bool isRoot = false)
        {
            if (gltfNode == null || mJsonRootNode == null) {
                Debug.LogError("Cannot add game-object for NULL GLTFnode or NULL JSON root.");
                return;
            }

            // Objects are named by node id, so 2.x files produce names like "0" and "1". An empty
            // id becomes "GameObject".
            GameObject gameObject = new GameObject() {
                name = string.IsNullOrEmpty(nodeId) ? "GameObject" : nodeId
            };

            if (gameObject.name == "/") {
                gameObject.name = "root";
            }

            // transform
            gameObject.transform.parent = parentTransform;


            if (gltfNode.useMatrix)
            {
                // Matrix form: MatrixUtil turns the flat list into a Matrix4x4 and splits it into
                // local position, rotation and scale.
                Matrix4x4 matrix = MatrixUtil.MatrixFromArray(gltfNode.matrix.ToArray());

                gameObject.transform.localPosition = MatrixUtil.GetPosition(matrix);
                gameObject.transform.localRotation = MatrixUtil.GetRotation(matrix);
                gameObject.transform.localScale = MatrixUtil.GetScale(matrix);
            } else {
                // Components are used only when enough values exist; shorter or empty lists fall
                // back to zero translation, identity rotation and unit scale. Rotation is read in
                // x, y, z, w order, which is also the order of Unity's Quaternion constructor.
                float[] translationArr = gltfNode.translation.ToArray();
                if (translationArr != null && translationArr.Length >= 3) {
                    gameObject.transform.localPosition = new Vector3(translationArr[0], translationArr[1], translationArr[2]);
                } else {
                    gameObject.transform.localPosition = Vector3.zero;
                }

                float[] rotationArr = gltfNode.rotation.ToArray();
                if (rotationArr != null && rotationArr.Length >= 4) {
                    gameObject.transform.localRotation = new Quaternion(rotationArr[0], rotationArr[1], rotationArr[2], rotationArr[3]);
                } else {
                    gameObject.transform.localRotation = Quaternion.identity;
                }

                float[] scaleArr = gltfNode.scale.ToArray();
                if(scaleArr != null && scaleArr.Length >= 3) {
                    gameObject.transform.localScale = new Vector3(scaleArr[0], scaleArr[1], scaleArr[2]);
                } else {
                    gameObject.transform.localScale = Vector3.one;
                }
            }



            // Counts finished meshes and children for the progress bar shown only while building a
            // scene root. Example: 2 meshes and 3 children report 0, 0.2, 0.4, 0.6 and 0.8 before
            // each step. Nested calls pass isRoot false, so they neither update nor clear the bar.
            int numberCompleted = 0;
            foreach(string meshId in gltfNode.meshes)
            {
                if (isRoot) {
                    EditorUtility.DisplayProgressBar("Extracting Geometry", "Extracting geometry from dataset into Assets", (float)numberCompleted/(gltfNode.meshes.Count + gltfNode.children.Count));
                }

                GLTFMesh mesh = GetGLTFMesh(meshId);

                foreach(GLTFPrimitive primitive in mesh.primitives)
                {
                    // Vertices are assigned before triangles so Unity can check the indices
                    // against them. The 32-bit index format is set before triangles so indices
                    // above 65535 are accepted.
                    Mesh unityMesh = new Mesh();

                    unityMesh.vertices = primitive.vertices;
                    unityMesh.normals = primitive.normals;
                    unityMesh.uv = primitive.texcoords;
                    unityMesh.indexFormat = UnityEngine.Rendering.IndexFormat.UInt32;
                    unityMesh.triangles = primitive.indices;
                    unityMesh.RecalculateBounds();

                    // Each primitive becomes its own saved asset named from the running counter,
                    // e.g. folder/mesh0.asset then folder/mesh1.asset; the counter advances once
                    // per primitive.
                    AssetDatabase.CreateAsset(unityMesh, unityMeshesFolderName + "/mesh"+ mMeshCounter++ +".asset");
                    GameObject meshGO = CreateMeshObject(unityMesh, primitive.name);

                    // The mesh child keeps an identity local transform, so it sits exactly at its
                    // node's transform.
                    meshGO.transform.parent = gameObject.transform;
                    meshGO.transform.localPosition = Vector3.zero;
                    meshGO.transform.localRotation = Quaternion.identity;
                    meshGO.transform.localScale = Vector3.one;
                }

                numberCompleted++;
            }

            foreach(string childNodeId in gltfNode.children)
            {
                if (isRoot) {
                    EditorUtility.DisplayProgressBar("Extracting Geometry", "Extracting geometry from dataset into Assets", (float)numberCompleted/(gltfNode.meshes.Count + gltfNode.children.Count));
                }
                GLTFNode childNode = GetGLTFNode(childNodeId);

                if (gltfNode != null) {
                    AddGameObject(childNodeId, childNode, gameObject.transform);
                }
                numberCompleted++;
            }

            // Cleared only after the root's whole subtree, including all recursive calls, has been
            // built.
            if (isRoot) {
                EditorUtility.ClearProgressBar();
            }
        }

        /// <summary>
        /// meshId is used only as the object's name; callers pass the primitive name.
        /// </summary>
        private GameObject CreateMeshObject(Mesh mesh, string meshId)
        {
            GameObject meshGO = new GameObject() { name = meshId};

            MeshRenderer renderer = meshGO.AddComponent<MeshRenderer>();
            renderer.material = modelMaterial;

            MeshFilter filter = meshGO.AddComponent<MeshFilter>();
            filter.mesh = mesh;

            return meshGO;
        }

        /// <summary>
        /// Converts each element of a JSON array to a float through its unquoted text.
        /// </summary>
        private static List<float> ParseFloatArray(JSONNode arrayNode)
        {
            List<float> arr = new List<float>();
            JSONArray jsonArray = arrayNode.ToArray;
            foreach(System.Object node in jsonArray)
            {
                arr.Add(VuforiaUtilities.ParseFloat(GetStringValue(node)));
            }
            return arr;
        }

        /// <summary>
        /// True only if every listed position is within 0.0001 of value; an empty index list yields
        /// true.
        /// </summary>
        private bool IndexHasValue(List<float> values, List<int> indices, float value)
        {
            bool valueMatchesAtIndicies = true;
            foreach (int i in indices)
            {
                valueMatchesAtIndicies = valueMatchesAtIndicies && Math.Abs(values[i] - value) < 0.0001f;
            }
            return valueMatchesAtIndicies;
        }

        /// <summary>
        /// Recognises 4x4 (16 values) and 3x3 (9 values) identities within the same tolerance; any
        /// other length counts as non-identity. Example: a 16-element matrix with 5 at index 12
        /// fails the zero check and is kept as a real transform.
        /// </summary>
        private bool IsIdentityMatrix(List<float> values)
        {
            if (values.Count == 16) {
                // 4x4 matrix identity check:

                // Values at indicies:  0, 5, 10, 15 (X,Y,Z,W) need to be '1'.
                if (IndexHasValue(values, new List<int> {0, 5, 10, 15}, 1f)) {
                    // All other values need to be '0'.
                    return IndexHasValue(values, new List<int> {1, 2, 3, 4, 6, 7, 8, 9, 11, 12, 13, 14}, 0f);
                } else {
                    return false;
                }
            } else if (values.Count == 9) {
                // 3x3 matrix identity check:

                // values at 0, 4, 8 need to be '1'
                if (IndexHasValue(values, new List<int>{0, 4, 8}, 1f)) {
                    // all other values need to be '0'
                    return IndexHasValue(values, new List<int>{1, 2, 3, 5, 6, 7}, 0f);
                } else {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// 2.x numeric references come out as strings such as "0", which GetNodeForKey turns back
        /// into indices.
        /// </summary>
        private static List<string> ParseStringArray(JSONNode arrayNode)
        {
            List<string> arr = new List<string>();
            JSONArray jsonArray = arrayNode.ToArray;
            foreach(System.Object node in jsonArray)
            {
                arr.Add(GetStringValue(node));
            }
            return arr;
        }

        /// <summary>
        /// The key is the base path plus "/" plus the uri; e.g. base "Models" and uri "car.bin"
        /// give "Models/car.bin". A key not in the dictionary yields null, because TryGetValue
        /// leaves fileData at its default. Dictionary keys must use the same separators as the
        /// directory part of filePath.
        /// </summary>
        private byte[] ReadBinaryFile(string filePath)
        {
            String fileToGet = mPrependPath + "/" + filePath;
            byte[] fileData;

            mDataFilesDictionary.TryGetValue(fileToGet, out fileData);

            return fileData;
        }

        /// <summary>
        /// Maps a bufferView target code to its name; other codes give "UNKNOWN".
        /// </summary>
        private static string GetTargetAsString(int target)
        {
            if (target == ARRAY_BUFFER) {
                return "ARRAY_BUFFER";
            } else if (target == ELEMENT_ARRAY_BUFFER) {
                return "ELEMENT_ARRAY_BUFFER";
            }

            return "UNKNOWN";
        }

        /// <summary>
        /// Maps component-type codes to names; codes not listed, including 5125, give "UNKNOWN".
        /// </summary>
        private static string GetComponentTypeAsString(int compType)
        {
            switch (compType) {
            case 5120: // BYTE (1 byte)
                return "BYTE";
            case 5121: // UNSIGNED_BYTE (1-byte)
                return "UNSIGNED_BYTE";
            case 5122: // SHORT (2 byte)
                return "SHORT";
            case 5123: // UNSIGNED_SHORT (2 byte)
                return "UNSIGNED_SHORT";
            case 5126: // FLOAT (4 byte)
                return "FLOAT";
            }

            return "UNKNOWN";
        }

        /// <summary>
        /// Decodes count three-float vectors starting at byteOffset, advancing by byteStride, or by
        /// 12 bytes when the stride is 0. Example: offset 112, stride 0 and count 3 read at 112,
        /// 124 and 136. Null or empty input, or byteOffset plus byteStride times count beyond the
        /// array length, logs an error and returns an empty array. BitConverter reads floats in the
        /// machine's byte order.
        /// </summary>
        private static Vector3[] ByteArrayToVector3Array(byte[] byteArray, int byteOffset, int byteStride, int count)
        {
            if (byteArray == null || byteArray.Length == 0) {
                Debug.LogError("Invalid byte array (null or zero-length).");
                return new Vector3[0];
            }

            if (byteOffset + byteStride * count > byteArray.Length) {
                Debug.LogError("Invalid byte offset/length for array");
                return new Vector3[0];
            }

            Vector3[] arr = new Vector3[count];

            int arrIndex = 0;
            int stride = byteStride > 0 ? byteStride : sizeof(float) * 3;
            for(int i = byteOffset ; i < byteOffset + stride * count ; i += stride)
            {
                if (arrIndex >= count) {
                    break;
                }

                float x = System.BitConverter.ToSingle(byteArray, i);
                float y = System.BitConverter.ToSingle(byteArray, i+4);
                float z = System.BitConverter.ToSingle(byteArray, i+8);
                arr[arrIndex++] = new Vector3(x, y, z);
            }

            return arr;
        }

        /// <summary>
        /// Same as the Vector3 decoder, with two floats per element and an 8-byte default stride.
        /// </summary>
        private static Vector2[] ByteArrayToVector2Array(byte[] byteArray, int byteOffset, int byteStride, int count)
        {
            if (byteArray == null || byteArray.Length == 0) {
                Debug.LogError("Invalid byte array (null or zero-length).");
                return new Vector2[0];
            }

            if (byteOffset + byteStride * count > byteArray.Length) {
                Debug.LogError("Invalid byte offset/length for array");
                return new Vector2[0];
            }

            Vector2[] arr = new Vector2[count];

            int arrIndex = 0;
            int stride = byteStride > 0 ? byteStride : sizeof(float) * 2;
            for(int i = byteOffset ; i < byteOffset + stride * count ; i += stride)
            {
                if (arrIndex >= count) {
                    break;
                }

                float x = System.BitConverter.ToSingle(byteArray, i);
                float y = System.BitConverter.ToSingle(byteArray, i+4);
                arr[arrIndex++] = new Vector2(x, y);
            }

            return arr;
        }

        /// <summary>
        /// Single-float variant of the same decoder, with a 4-byte default stride.
        /// </summary>
        private static float[] ByteArrayToFloatArray(byte[] byteArray, int byteOffset, int byteStride, int count)
        {
            if (byteArray == null || byteArray.Length == 0) {
                Debug.LogError("Invalid byte array (null or zero-length).");
                return new float[0];
            }

            if (byteOffset + byteStride * count > byteArray.Length) {
                Debug.LogError("Invalid byte offset/length for array");
                return new float[0];
            }

            float[] arr = new float[count];

            int arrIndex = 0;
            int stride = byteStride > 0 ? byteStride : sizeof(float);
            for(int i = byteOffset ; i < byteOffset + stride * count ; i += stride)
            {
                if (arrIndex >= count) {
                    break;
                }

                arr[arrIndex++] = System.BitConverter.ToSingle(byteArray, i);
            }

            return arr;
        }

        /// <summary>
        /// Decodes 16-bit unsigned indices with a 2-byte default stride, using the same checks as
        /// the float decoders.
        /// </summary>
        private static ushort[] ByteArrayToUShortArray(byte[] byteArray, int byteOffset, int byteStride, int count)
        {
            if (byteArray == null || byteArray.Length == 0) {
                Debug.LogError("Invalid byte array (null or zero-length).");
                return new ushort[0];
            }

            if (byteOffset + byteStride * count > byteArray.Length) {
                Debug.LogError("Invalid byte offset/length for array");
                return new ushort[0];
            }

            ushort[] arr = new ushort[count];

            int arrIndex = 0;
            int stride = byteStride > 0 ? byteStride : sizeof(ushort);

            // Get bytes for Index (little-endian)

            byte bLeft = 0x00;
            byte bRight = 0x00;

            for (int i = byteOffset ; i < byteOffset + stride * count ; i += stride)
            {
                if (arrIndex >= count) {
                    Debug.LogWarning("Element index exceeds count.");
                    break;
                }

                // Builds the value little-endian by hand: the first byte is the low part and the
                // second the high. Example: bytes 5 then 1 give 256 * 1 + 5 = 261, whatever the
                // machine's byte order.
                bRight = byteArray[i];     // Setting the last 8 bits
                bLeft  = byteArray[i + 1]; // Setting the first 8 bits


                // Add the index in the buffer
                arr[arrIndex++] = (ushort) ((256 * bLeft) + bRight);
            }

            return arr;
        }

        /// <summary>
        /// Decodes 32-bit unsigned indices with a 4-byte default stride through BitConverter, with
        /// the same checks as the other decoders.
        /// </summary>
        private static uint[] ByteArrayToUIntArray(byte[] byteArray, int byteOffset, int byteStride, int count)
        {
            if (byteArray == null || byteArray.Length == 0) {
                Debug.LogError("Invalid byte array (null or zero-length).");
                return new uint[0];
            }

            if (byteOffset + byteStride * count > byteArray.Length) {
                Debug.LogError("Invalid byte offset/length for array");
                return new uint[0];
            }

            uint[] arr = new uint[count];

            int arrIndex = 0;
            int stride = byteStride > 0 ? byteStride : sizeof(uint);
            for(int i = byteOffset ; i < byteOffset + stride * count ; i += stride)
            {
                if (arrIndex >= count) {
                    Debug.LogWarning("Element index exceeds count.");
                    break;
                }

                arr[arrIndex++] = System.BitConverter.ToUInt32(byteArray, i);
            }

            return arr;
        }
    }
}
