using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class EdgeLine : MonoBehaviour {

	LineRenderer line;
	Mesh mesh;

	// Use this for initialization
	void Start () {
		line = GetComponent<LineRenderer> ();
		// .mesh is the instance that the other scripts on this object move, so the line follows it.
		mesh = GetComponent<MeshFilter> ().mesh;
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
