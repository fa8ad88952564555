/*
 * Lets a mesh's vertices be moved in the editor or at runtime through cube handles. Build copies
 * meshObject's position, rotation and scale onto this object and creates one child cube per vertex
 * at the vertex's mesh-space position; while enabled by Build, Update writes every handle's local
 * position back into the shared mesh and recalculates its bounds and normals, rebuilding the
 * handles if meshObject changes. Break destroys the handles and stops the write-back.
 */
using UnityEngine;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using CoreSystem.Assistant;
using EngineCommon.Assistant;

namespace EngineCommon.Components
{
    public class VertexObject
    {
        public GameObject go;
    }

    [AddComponentMenu("SylaNo/Helper/VertexEditComponent")]
    [ExecuteInEditMode]
    public sealed class VertexEditComponent : ComponentBase
    {
        #region EngineAddKit

        private readonly List<GameObject> m_HandleObjectList = new List<GameObject>();
        private GameObject m_LastMeshObject = null;

        #endregion

        /// <summary>
        /// Set by Build and cleared by Break; Update does nothing while it is false.
        /// </summary>
        private bool isUpdate = false;
        public GameObject meshObject;

        public void Build()
        {
            isUpdate = true;

            if (meshObject == null) return;
            var filter = meshObject.GetComponent<MeshFilter>();
            if (filter == null) return;
            // Matching transforms makes the handles' local space the mesh's space, so their local
            // positions are the vertex positions.
            gameObject.transform.position = meshObject.transform.position;
            gameObject.transform.rotation = meshObject.transform.rotation;
            gameObject.transform.localScale = meshObject.transform.localScale;

            RebuildHandle(filter.sharedMesh);

            m_LastMeshObject = meshObject;
        }

        public void Break()
        {
            isUpdate = false;
            foreach (var handle in m_HandleObjectList)
            {
                CoreUtility.DestroyImmediate(handle);
            }
            m_HandleObjectList.Clear();
        }

        private void Update()
        {
            if (!isUpdate) return;

            // A new meshObject gets fresh handles before its vertices are overwritten.
            if (m_LastMeshObject != meshObject && meshObject != null)
            {
                var filter1 = meshObject.GetComponent<MeshFilter>();
                if (filter1 != null) RebuildHandle(filter1.sharedMesh);
                m_LastMeshObject = meshObject;
            }

            if (meshObject != null)
            {
                var filter = meshObject.GetComponent<MeshFilter>();
                if (filter != null)
                {
                    // Handle i feeds vertex i, which depends on the handles having been built from
                    // this same mesh.
                    var pts = filter.sharedMesh.vertices;
                    for (var i = 0; i < pts.Length; i++)
                    {
                        pts[i] = m_HandleObjectList[i].transform.localPosition;
                    }
                    // The edit goes into sharedMesh, so every object using that mesh shows it.
                    filter.sharedMesh.vertices = pts;
                    filter.sharedMesh.RecalculateBounds();
                    filter.sharedMesh.RecalculateNormals();
                }
            }
        }

        private void RebuildHandle(Mesh mesh)
        {
            foreach (var go in m_HandleObjectList)
            {
                CoreUtility.DestroyImmediate(go);
            }
            m_HandleObjectList.Clear();

            foreach (var vertex in mesh.vertices)
            {
                var go = GameObject.CreatePrimitive(PrimitiveType.Cube);
                go.name = "handle";
                go.renderer.sharedMaterial.color = Color.green;
                go.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
                TransformHelper.AttachChild(transform, go.transform, true);
                m_HandleObjectList.Add(go);

                // Handle local positions are the mesh-space vertices, which Update reads back
                // unchanged.
                go.transform.localPosition = vertex;
            }
        }
    }
}
