/*
 * Splits the mesh so every triangle has its own three vertices, making recalculated normals per
 * face for flat shading; 12 triangle indices give 12 vertices.
 */
using UnityEngine;

public class FlatShaderMesh : MonoBehaviour {

    void Awake()
    {
        Mesh mesh = GetComponent<MeshFilter>().mesh;
        Vector3[] vertices = new Vector3[mesh.triangles.Length];
        int[] triangles = new int[mesh.triangles.Length];
        for (int i = 0; i < mesh.triangles.Length; i++)
        {
            vertices[i] = mesh.vertices[mesh.triangles[i]];
            triangles[i] = i;
        }
        mesh.vertices = vertices;
        mesh.triangles = triangles;
        mesh.RecalculateNormals();
    }
}
