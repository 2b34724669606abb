/*
 * Voxel that shows a point-cloud tile. OnContentLoaded parks the decoded points in a locked cache.
 * The BuildContentMesh coroutine turns them into a Mesh over several frames and hands it to the
 * callback. After a short wait it gives its construction request back to the tree. When geometry
 * shaders are supported, each point is a single vertex; otherwise each point is expanded into a
 * four-vertex quad.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Rendering;

namespace Vuforia
{
    [ExecuteInEditMode]
    internal class PointCloudVoxel : Voxel
    {
        private ColoredPointCloudData mPointCache;
        private object loadingLock = new object();

        protected override FileIOTask CreateLoadTask()
        {
            return new PointLoadTask() {FileName = mTile.content.uri, FileType = "pnts", VoxelTree = mTreeBehaviour};
        }

        protected override void OnContentLoaded(object loadedData)
        {
            base.OnContentLoaded(loadedData);

            // A direct cast, so any other result type throws. A cloud with no positions is
            // ignored, and the cache keeps its previous content.
            ColoredPointCloudData data = (ColoredPointCloudData) loadedData;
            if (data.PointPosition.Length == 0) { return;}

            lock (loadingLock)
            {
                mPointCache = data;
            }
        }

        protected override IEnumerator BuildContentMesh(MeshBuildCallback callback)
        {
            if (mPointCache.IsNull())
            {
                yield break;
            }

            Mesh mesh = new Mesh();
            mesh.indexFormat = IndexFormat.UInt32;

            int pointCount = 0;
            lock (loadingLock)
            {
                pointCount = mPointCache.PointPosition.Length;

                // An empty cloud still returns its request to the tree before the coroutine ends.
                if (pointCount == 0)
                {
                    if (mRequest != null)
                    {
                        GetTree().DeQueueRequest(mRequest);
                    }
                    else
                    {
                        Debug.LogError("Point Cloud Rendering's dequeuing request has failed!");
                    }
                    yield break;
                }
            }

            yield return null;

            if (PCShaderSupportUtil.IsGeometryShaderSupported())
            {
                mesh.vertices = mPointCache.PointPosition;
                mesh.colors32 = mPointCache.PointColor;
                mesh.normals = mPointCache.PointNormal;

                // Identity indices 0, 1, … n-1 with point topology draw every vertex once.
                var indices = new int[pointCount];

                for (int i = 0; i < pointCount; ++i)
                {
                    indices[i] = i;
                }

                yield return null;

                mesh.SetIndices(indices, MeshTopology.Points, 0);
            }
            else
            {
                // Four vertices and six indices per point: 20,000 points need 80,000 vertices,
                // beyond the 16-bit index range, which is why the 32-bit format set above matters.
                int quadNumberToAlloc = pointCount * 4;
                var quadVertices = new Vector3[quadNumberToAlloc];
                var quadNormals = new Vector3[quadNumberToAlloc];
                var quadColors = new Color[quadNumberToAlloc];
                var quadUVs = new Vector2[quadNumberToAlloc];
                var indices = new int[pointCount * 6];

                for (int i = 0; i < pointCount; ++i)
                {
                    // Yields at i = 0, 1000, 2000 and so on, spreading the conversion over frames.
                    if (i % 1000 == 0)
                    {
                        yield return null;
                    }

                    Vector3 vertex = mPointCache.PointPosition[i];
                    Color32 color = mPointCache.PointColor[i];
                    Vector3 normal = mPointCache.PointNormal[i];

                    int order = 4 * i;

                    // All four corners sit on the point itself; the corner UVs below are the only
                    // per-corner difference.
                    quadVertices[order] = vertex;
                    quadVertices[order + 1] = vertex;
                    quadVertices[order + 2] = vertex;
                    quadVertices[order + 3] = vertex;

                    // Color32 converts implicitly to Color here.
                    quadColors[order] = color;
                    quadColors[order + 1] = color;
                    quadColors[order + 2] = color;
                    quadColors[order + 3] = color;

                    quadNormals[order] = normal;
                    quadNormals[order + 1] = normal;
                    quadNormals[order + 2] = normal;
                    quadNormals[order + 3] = normal;

                    quadUVs[order] = new Vector2(-1, -1);
                    quadUVs[order + 1] = new Vector2(-1, 1);
                    quadUVs[order + 2] = new Vector2(1, 1);
                    quadUVs[order + 3] = new Vector2(1, -1);

                    // Two triangles per quad, (0, 1, 2) and (2, 3, 0), relative to the point's
                    // first vertex. For example, point 2 uses vertices 8–11 and fills indices
                    // 12–17 with 8, 9, 10, 10, 11, 8.
                    indices[6 * i] = order;
                    indices[6 * i + 1] = order + 1;
                    indices[6 * i + 2] = order + 2;
                    indices[6 * i + 3] = order + 2;
                    indices[6 * i + 4] = order + 3;
                    indices[6 * i + 5] = order;
                }

                yield return null;

                mesh.vertices = quadVertices;
                mesh.colors = quadColors;
                mesh.uv = quadUVs;
                mesh.normals = quadNormals;
                mesh.SetIndices(indices, MeshTopology.Triangles, 0);
            }

            callback?.Invoke(mesh);

            // The request stays held for 0.05 s after the callback before the tree frees the slot.
            yield return new WaitForSeconds(0.05f);

            if (mRequest != null)
            {
                GetTree().DeQueueRequest(mRequest);
            }
            else
            {
                Debug.LogError("Point Cloud Rendering's dequeuing request has failed!");
            }
        }
    }
}
