// Stand-in for Unity (UnityEngine and UnityEngine.UI): meshes, renderers, textures, text and
// cameras as plain data. Nothing is drawn.
using System;

namespace UnityEngine
{
    public class Mesh : Object
    {
        Vector3[] vertexArray = new Vector3[0];
        int[] triangleArray = new int[0];
        Color[] colorArray = new Color[0];
        Vector2[] uvArray = new Vector2[0];
        Vector2[] uv2Array = new Vector2[0];

        // As in Unity, the arrays are copied in and out.
        public Vector3[] vertices { get => Copy(vertexArray); set => vertexArray = Copy(value); }

        public int[] triangles { get => Copy(triangleArray); set => triangleArray = Copy(value); }

        public Color[] colors { get => Copy(colorArray); set => colorArray = Copy(value); }

        public Vector2[] uv { get => Copy(uvArray); set => uvArray = Copy(value); }

        public Vector2[] uv2 { get => Copy(uv2Array); set => uv2Array = Copy(value); }

        public int vertexCount => vertexArray.Length;

        // A renderer hint: there is no renderer here, so nothing to do.
        public void MarkDynamic()
        {
        }

        // No lighting is computed here, so there are no normals to rebuild.
        public void RecalculateNormals()
        {
        }

        static T[] Copy<T>(T[] array) => (T[])array.Clone();

        // The arrays are never changed in place, so the copy may share them.
        internal Mesh Instance() => (Mesh)MemberwiseClone();
    }

    public class MeshFilter : Component
    {
        Mesh shared;
        bool instanced;

        public Mesh sharedMesh
        {
            get => shared;
            set
            {
                shared = value;
                instanced = false;
            }
        }

        /// <summary>
        /// As in Unity, the first read gives this filter its own copy of the shared mesh, and later
        /// reads of mesh and sharedMesh return that copy.
        /// </summary>
        public Mesh mesh
        {
            get
            {
                if (!instanced)
                {
                    shared = shared.Instance();
                    instanced = true;
                }
                return shared;
            }
        }
    }

    public class Material : Object
    {
        public Color color { get; set; } = new Color(1, 1, 1);

        public Vector2 mainTextureOffset { get; set; }
    }

    public class Renderer : Component
    {
        public Material material { get; } = new Material();
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[0];

        public bool useWorldSpace { get; set; } = true;

        public void SetVertexCount(int count)
        {
            Array.Resize(ref positions, count);
        }

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }

        public Vector3 GetPosition(int index) => positions[index];
    }

    public class Texture2D : Object
    {
        Color32[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color32[width * height];
        }

        public int width { get; }

        public int height { get; }

        /// <summary>
        /// Row by row from the bottom row up, as in Unity.
        /// </summary>
        public void SetPixels32(Color32[] colors)
        {
            pixels = (Color32[])colors.Clone();
        }

        public Color32[] GetPixels32() => (Color32[])pixels.Clone();
    }

    public class Sprite : Object
    {
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1;
    }

    /// <summary>
    /// Looks down +z from its position, with no rotation.
    /// </summary>
    public class Camera : Component
    {
        public bool orthographic { get; set; }

        public float orthographicSize { get; set; } = 5;

        public float fieldOfView { get; set; } = 60;

        /// <summary>
        /// x and y run from 0 to 1 across the view, z is the distance in front of the camera.
        /// </summary>
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfHeight = orthographic ? orthographicSize : position.z * (float)Math.Tan(fieldOfView * Math.PI / 360);
            float halfWidth = halfHeight * Screen.width / Screen.height;
            return transform.position + new Vector3((position.x * 2 - 1) * halfWidth, (position.y * 2 - 1) * halfHeight, position.z);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; }
    }

    public class Image : Component
    {
        public Sprite sprite { get; set; }
    }
}
