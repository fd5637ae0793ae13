/*
 * Each frame, moves each mesh vertex along its starting direction from the pivot, keeping its
 * starting distance plus amp times fractal noise sampled at its starting offset. A second,
 * time-driven noise value scales that offset, so the pattern's frequency drifts.
 */
using UnityEngine;

public class PerlinMove : MonoBehaviour {

	public Transform pivot;
	
	public float speed = 1.0f;
	public float amp = 1f;
	public int octave1 = 1;
	public int octave2 = 1;
	
	Mesh mesh;

	public float[] radiuses;
	
	Vector3[] vertices;
	Vector3[] origVerteces;

	void Start () {
		if (!pivot) {
			pivot = transform;
		}
		mesh = gameObject.GetComponent<MeshFilter>().mesh;
		vertices = mesh.vertices;
		origVerteces = new Vector3[vertices.Length];
		radiuses = new float[vertices.Length];
		
		for(int i =0; i<origVerteces.Length; i++) {
			origVerteces[i] = vertices[i] - pivot.position;
			radiuses[i] = Vector3.Distance(vertices[i], pivot.position);
		}
	}
	
	void Update () {
		

		for(int i =0; i<vertices.Length; i++) {
			// The ray's direction is the normalised starting offset, so only the distance changes
			// and the vertex keeps its angle around the pivot.
			vertices[i] = pivot.position + new Ray(pivot.position,origVerteces[i]).direction*(radiuses[i]  +  amp*Perlin.Fbm(origVerteces[i]*speed*(Perlin.Fbm(Time.time,octave1)),octave2)) ;
		}
		mesh.vertices = vertices;

	}
}
