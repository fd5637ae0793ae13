/*
 * Moves this object's mesh vertices each frame by Perlin noise around their starting positions,
 * scaled per axis by amp, in one of five patterns chosen by mode. The noise input is speed times
 * time plus a value for each vertex, such as its coordinates, a random seed, or in mode five also
 * the object's local position. Edges come from the rect of a TriangleMeshGen on the same object,
 * if there is one. Normals are recalculated after every move.
 */
using UnityEngine;

public class Viberate : MonoBehaviour {

	public enum Mode  {
		one,two,three,four,five
	}
	public Mode mode;

	public float speed = 1.0f;
	public Vector3 amp = Vector3.one;
	public int[] ignoreIndexes;

	Vector3[] initPos;
	Vector3[] movedPos;
	Vector3[] randomSeed;
	bool[] isEdge;
	Mesh mesh;

	Vector3 bottomLeft;
	Vector3 topRight;

	public float torelance = 0.01f;

	TriangleMeshGen triangleMeshGen;

	void Start () {
		triangleMeshGen = GetComponent<TriangleMeshGen>();
		// Without a TriangleMeshGen both corners stay at the origin, so only vertices with x or y
		// near zero count as edges.
		if (triangleMeshGen != null) {
			// TriangleMeshGen lays its columns toward negative x from rect.x.
			bottomLeft = new Vector3(triangleMeshGen.rect.x - triangleMeshGen.rect.width, triangleMeshGen.rect.y, 0);
			topRight = new Vector3(triangleMeshGen.rect.x, triangleMeshGen.rect.y + triangleMeshGen.rect.height, 0);
		}
		mesh = GetComponent<MeshFilter>().mesh;

		initPos = new Vector3[mesh.vertexCount];
		isEdge = new bool[mesh.vertexCount];
		movedPos = new Vector3[mesh.vertexCount];

		randomSeed = new Vector3[mesh.vertexCount];

		for (int i = 0; i < initPos.Length; i ++) {
			initPos [i] = mesh.vertices [i];
			randomSeed [i] = new Vector3 (Random.Range (-10f, 10f), Random.Range (-10f, 10f), Random.Range (-10f, 10f));

			// movedPos keeps its values between frames, so any vertex a mode skips keeps the last
			// position it was given.
			movedPos [i] = mesh.vertices[i];

			// A vertex within torelance of any side of the grid is marked as an edge, and modes
			// three and four leave it fixed.
			isEdge [i] = Mathf.Abs (initPos [i].x - bottomLeft.x) < torelance 
				|| Mathf.Abs (initPos [i].x - topRight.x) < torelance 
				|| Mathf.Abs (initPos [i].y - bottomLeft.y) < torelance 
				|| Mathf.Abs (initPos [i].y - topRight.y) < torelance;


		}
	}
	
	// Update is called once per frame
	void Update () {

		
		// localTime is the time input to all the noise; doubling speed makes the motion twice as
		// fast.
		float localTime = speed * Time.time;
		if (mode == Mode.one) {
			for (int i = 0; i < initPos.Length; i ++) {
				// Mode one keys each axis on a product of two coordinates plus 0.1, weights z
				// three times, and does not subtract 0.5 as modes two, three and five do.
				movedPos [i] = initPos [i] + Vector3.Scale(amp, new Vector3 (
					Perlin.Noise (new Vector2 (0.1f + initPos [i].x * initPos [i].y, localTime)),
					Perlin.Noise (new Vector2 (0.1f + initPos [i].y * initPos [i].z, localTime)), 
					3*Perlin.Noise (new Vector2 (0.1f + initPos [i].z * initPos [i].x, localTime))));
			}
		} else if (mode == Mode.two) {
			for (int i = 0; i < initPos.Length; i ++) {
				// Mode two keys each axis on the vertex's random seed from Start, so neighbouring
				// vertices move independently of where they sit.
				movedPos [i] = initPos [i] + Vector3.Scale(amp, new Vector3 (
					Perlin.Noise (new Vector2 (randomSeed [i].x, localTime)),
					Perlin.Noise (new Vector2 (randomSeed [i].y, localTime)), 
					Perlin.Noise (new Vector2 (randomSeed [i].z, localTime))) - .5f * Vector3.one);
			}
		} else if (mode == Mode.three) {
			for (int i = 0; i < initPos.Length; i ++) {
				if (!isEdge [i]) {
					movedPos [i] = initPos [i] + Vector3.Scale(amp, 
						new Vector3 (
							Perlin.Noise (new Vector2 (initPos [i].x, localTime)),
							Perlin.Noise (new Vector2 (initPos [i].y, localTime)), 
							Perlin.Noise (new Vector2 (initPos [i].x * initPos [i].y, localTime))) - .5f * Vector3.one);
				}
			}
		} else if (mode == Mode.four) {
			for (int i = 0; i < initPos.Length; i ++) {
				if (!isEdge [i]) {
					// Mode four keys on sums and products of x and y, negates the z noise and adds
					// 0.5 before scaling.
					movedPos [i] = initPos [i] + Vector3.Scale(amp, 
						new Vector3 (
							Perlin.Noise (new Vector2 (initPos [i].x + initPos [i].y, localTime)),
							Perlin.Noise (new Vector2 (initPos [i].y * initPos [i].x + 0.1f, localTime)), 
							-Perlin.Noise (new Vector2 (initPos [i].x + initPos [i].y + 0.25f, localTime))) + 0.5f * Vector3.one);
				}
			}
		} else if (mode == Mode.five) {
			for (int i = 0; i < initPos.Length; i ++) {
				// Mode five adds the object's local position to the input, so copies placed apart
				// move differently.
				movedPos [i] = initPos [i] + Vector3.Scale(amp, 
					new Vector3 (
						Perlin.Noise (new Vector2 (transform.localPosition.x + initPos [i].x, localTime)) - 0.5f,
						Perlin.Noise (new Vector2 (transform.localPosition.y + initPos [i].y, localTime)) - 0.5f, 
						Perlin.Noise (new Vector2 (transform.localPosition.z + initPos [i].z, localTime)) - 0.5f));
			}
		}
		// The whole array is written back, and recalculating the normals makes the lighting follow
		// the new shape.
		mesh.vertices = movedPos;
		mesh.RecalculateNormals ();
	}
}
