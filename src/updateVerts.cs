/*
 * This animates per-triangle vertex colours on the shared mesh. newColor's hue advances by
 * colorSpeed per second, and each later triangle is offset by a further step in hue, giving a
 * moving band of colour.
 */
using UnityEngine;

public class updateVerts : MonoBehaviour {
	public Color newColor = Color.grey;
	public float step = 0.01f;
	public bool update;
	public float colorSpeed = 1.0f;

	Mesh mesh;
	Color[] colors;
	double h;
	double s;
	double v;

	void Start()
	{
		mesh = GetComponent<MeshFilter>().sharedMesh;
		mesh.MarkDynamic();

		colors = new Color[mesh.vertices.Length];

		ColorSpace.RGBtoHSV(newColor.r, newColor.g, newColor.b, out h, out s, out v);
	}

	void Update ()
	{
		h += Time.deltaTime * colorSpeed;
		double temp = h;

		for(int i = 0;i + 2 < mesh.vertices.Length;i += 3)
		{
			temp += step;
			// The hue wraps into 0 to 1, so 1.25 becomes 0.25.
			if(temp > 1) { temp %= 1; }
			double r, g, b;
			ColorSpace.HSVtoRGB(temp, s, v, out r, out g, out b);
			colors[i]   = new Color((float)r, (float)g, (float)b);
			colors[i+1] = new Color((float)r, (float)g, (float)b);
			colors[i+2] = new Color((float)r, (float)g, (float)b);
		}

		mesh.colors = colors;
	}
}
