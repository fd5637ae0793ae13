/*
 * On every enable, this rebuilds the shared mesh, which is seen by every object using that mesh,
 * as a grid of row by col cells. Each cell holds two triangles made of six unshared vertices, so
 * each triangle can be coloured or UV-mapped alone, as SetUv and updateVerts do in three-vertex
 * steps. Cells step leftwards from rect.x as i rises and upwards from rect.y as j rises. In
 * eqTriangle mode the triangles are equilateral and rect.height is ignored.
 */
using UnityEngine;

public class TriangleMeshGen : MonoBehaviour {

	public int row;
	public int col;
	public Rect rect;
	Mesh mesh;
	public bool eqTriangle = false;

	void OnEnable () {
		mesh = GetComponent<MeshFilter>().sharedMesh;

		mesh.MarkDynamic();

		// Vertex
		Vector3[] vertices = new Vector3[row*col*2*3];
		// Six vertices and indices per cell: row 4 and col 3 give 72 of each.
		int[] indices = new int[row*col*2*3];
		Vector3 p0 = new Vector3 (rect.x, rect.y, 0);
		Vector3 p1 = new Vector3 (rect.x + rect.width, rect.y + rect.height, 0);
		float gabW = rect.width/row;
		// An equilateral triangle's height is its width times √3/2, so gabW 2 gives about 1.732.
		float gabH = (eqTriangle)?gabW*Mathf.Sqrt(3.0f)*0.5f:rect.height/col;
		
		for(int i=0; i<row; i++)
		{
			for(int j=0; j<col; j++)
			{
				if(!eqTriangle)
				{
					// Cell (i,j) fills slots i*col*6+j*6 to +5. The first triangle takes the
					// cell's right-bottom, right-top and left-bottom corners, and the second takes
					// right-top, left-top and left-bottom.
					vertices[i*col*6 + j*6 + 0] = new Vector3(p0.x - gabW*i, p0.y + gabH*j, 0);
					vertices[i*col*6 + j*6 + 1] = new Vector3(p0.x - gabW*i, p0.y + gabH*(j+1), 0);
					vertices[i*col*6 + j*6 + 2] = new Vector3(p0.x - gabW*(i+1), p0.y + gabH*j, 0);
					vertices[i*col*6 + j*6 + 3] = new Vector3(p0.x - gabW*i, p0.y + gabH*(j+1), 0);
					vertices[i*col*6 + j*6 + 4] = new Vector3(p0.x - gabW*(i+1), p0.y + gabH*(j+1), 0);
					vertices[i*col*6 + j*6 + 5] = new Vector3(p0.x - gabW*(i+1), p0.y + gabH*j, 0);
				}
				else
				{
					// Odd j strips shift half a triangle width rightwards so neighbouring strips
					// interlock.
					float offset = (j%2 == 0 )?0.0f:0.5f*gabW;
					// Slot −2 is the previous cell's vertex 4, which is its top, so each strip
					// starts gabH above the last; j 0 starts at rect.y.
					float recent = ( j == 0) ? p0.y : (vertices[i*col*6 + j*6 - 2].y);
					vertices[i*col*6 + j*6 + 0] = new Vector3(offset + p0.x - gabW*i, recent, 0);
					vertices[i*col*6 + j*6 + 1] = new Vector3(offset + p0.x - gabW*(i+0.5f), recent + gabH, 0);
					vertices[i*col*6 + j*6 + 2] = new Vector3(offset + p0.x - gabW*(i+1), recent, 0);
					vertices[i*col*6 + j*6 + 3] = new Vector3(offset + p0.x - gabW*(i+0.5f), recent + gabH, 0);
					vertices[i*col*6 + j*6 + 4] = new Vector3(offset + p0.x - gabW*(i+1.5f), recent + gabH, 0);
					vertices[i*col*6 + j*6 + 5] = new Vector3(offset + p0.x - gabW*(i+1), recent, 0);
				}
				// Identity indices make triangle k use vertices 3k to 3k+2, so no vertex is
				// shared.
				indices[i*col*6 + j*6 + 0] = (i*col*6 + j*6 + 0);
				indices[i*col*6 + j*6 + 1] = (i*col*6 + j*6 + 1);
				indices[i*col*6 + j*6 + 2] = (i*col*6 + j*6 + 2);
				indices[i*col*6 + j*6 + 3] = (i*col*6 + j*6 + 3);
				indices[i*col*6 + j*6 + 4] = (i*col*6 + j*6 + 4);
				indices[i*col*6 + j*6 + 5] = (i*col*6 + j*6 + 5);
			}
		}
		
		mesh.vertices = vertices;
		mesh.triangles = indices;
		
		// Because no vertex is shared, each triangle gets its own flat normal.
		mesh.RecalculateNormals();
	}

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}
}
