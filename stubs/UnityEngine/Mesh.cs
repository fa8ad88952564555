// Stand-in for Unity's meshes and mesh renderers, written for this project's host; not Unity's
// code. A mesh keeps its data and computes its bounds; nothing is drawn.
namespace UnityEngine
{
    public enum PrimitiveType
    {
        Sphere = 0,
        Capsule = 1,
        Cylinder = 2,
        Cube = 3,
        Plane = 4,
        Quad = 5,
    }

    public sealed class Mesh : Object
    {
        private Vector3[] m_Vertices = new Vector3[0];

        public int[] triangles = new int[0];
        public Color[] colors = new Color[0];
        public Vector2[] uv = new Vector2[0];
        public Bounds bounds;

        public Vector3[] vertices
        {
            get { return (Vector3[])m_Vertices.Clone(); }
            set { m_Vertices = (Vector3[])value.Clone(); }
        }

        public int vertexCount { get { return m_Vertices.Length; } }

        /// <summary>The box around the vertices.</summary>
        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0)
            {
                bounds = new Bounds(Vector3.zero, Vector3.zero);
                return;
            }
            Bounds b = new Bounds(m_Vertices[0], Vector3.zero);
            foreach (Vector3 v in m_Vertices)
                b.Encapsulate(v);
            bounds = b;
        }

        /// <summary>Drops the vertices and what joins and paints them.</summary>
        public void Clear()
        {
            m_Vertices = new Vector3[0];
            triangles = new int[0];
            colors = new Color[0];
            uv = new Vector2[0];
        }

        /// <summary>Nothing is lit, so normals are not computed.</summary>
        public void RecalculateNormals()
        {
        }
    }

    /// <summary>Its mesh and shared mesh are the one mesh: nothing is drawn to tell them apart.</summary>
    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh = null;

        public Mesh mesh
        {
            get
            {
                if (sharedMesh == null)
                    sharedMesh = new Mesh();
                return sharedMesh;
            }
            set { sharedMesh = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
    }
}
