using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class EdgeLine : MonoBehaviour {

	LineRenderer line;
	Mesh mesh;

	// Use this for initialization
	void Start () {
		line = GetComponent<LineRenderer> ();
		// sharedMesh is the asset that other scripts' .mesh copies were made from, so edits made
		// through .mesh do not show up here.
		mesh = GetComponent<MeshFilter> ().sharedMesh;
		line.SetVertexCount (mesh.vertexCount);
		line.useWorldSpace = false;
	}

	// Update is called once per frame
	void Update () {
		// mesh.vertices returns a new array on each call, so this loop copies the whole array once
		// per vertex.
		for (int i = 0; i < mesh.vertexCount; i++) {
			line.SetPosition (i, mesh.vertices [i]);
		}
	}
}
