/*
 * At Start, this rewrites the mesh UVs from TriangleMeshGen's rect, then scrolls the material's
 * main texture horizontally every frame. It relies on TriangleMeshGen having built the mesh in
 * OnEnable, which Unity runs before Start. Each vertex's position is normalised against the rect
 * into uv2. All three uv entries of a triangle hold the triangle's average, so the main texture
 * gives one flat sample per triangle.
 */
using UnityEngine;

[RequireComponent (typeof(TriangleMeshGen))]
public class SetUv : MonoBehaviour {

	TriangleMeshGen triangleMeshGen;
	Vector2 offset;
	public float speed;

	// Use this for initialization
	void Start () {
		triangleMeshGen = GetComponent<TriangleMeshGen>();

		// UV modify
		Mesh mesh = GetComponent<MeshFilter>().sharedMesh;
		Vector2[] uvArray  = new Vector2[mesh.vertexCount];
		Vector2[] uv2Array = new Vector2[mesh.vertexCount];
		// The loop steps by three because each triangle owns three consecutive vertices in
		// TriangleMeshGen's layout.
		for (int i = 0; i < mesh.vertexCount; i = i + 3) {
			// x is measured as rect.x minus the vertex x because the grid extends leftwards from
			// rect.x. For example, rect.x 0 and width 10 with a vertex at -5 gives 0.5.
			float x1 = (triangleMeshGen.rect.x - mesh.vertices[i+0].x) / triangleMeshGen.rect.width; 
			float y1 = (mesh.vertices[i+0].y - triangleMeshGen.rect.y) / triangleMeshGen.rect.height; 
			float x2 = (triangleMeshGen.rect.x - mesh.vertices[i+1].x) / triangleMeshGen.rect.width; 
			float y2 = (mesh.vertices[i+1].y - triangleMeshGen.rect.y) / triangleMeshGen.rect.height; 
			float x3 = (triangleMeshGen.rect.x - mesh.vertices[i+2].x) / triangleMeshGen.rect.width; 
			float y3 = (mesh.vertices[i+2].y - triangleMeshGen.rect.y) / triangleMeshGen.rect.height; 
			
			float x = (x1+x2+x3) / 3.0f; 
			float y = (y1+y2+y3) / 3.0f;

			uv2Array[i+0] = new Vector2 (x1, y1);
			uv2Array[i+1] = new Vector2 (x2, y2);
			uv2Array[i+2] = new Vector2 (x3, y3);

			// This centroid, for example the average of 0.2, 0.4 and 0.3 giving 0.3, is shared by
			// all three corners.
			uvArray[i+0] = uvArray[i+1] = uvArray[i+2] = new Vector2(x,y); 
		}
		mesh.uv = uvArray;
		mesh.uv2 = uv2Array;

		offset = GetComponent<Renderer>().material.mainTextureOffset;
	}
	
	// Update is called once per frame
	void Update () {
		// The frame shows last frame's offset. The offset then advances by speed×deltaTime and
		// drops by 1 once past 1. For example, 0.98 plus 0.05 gives 1.03, which becomes 0.03.
		GetComponent<Renderer>().material.mainTextureOffset = offset;
		offset = offset + speed * Time.deltaTime * Vector2.right;
		if(offset.x > 1.0f)
		{
			offset = offset - Vector2.right;
		}

	}
}
