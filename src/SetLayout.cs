/*
 * Each frame, this places the object at a point given in the layout camera's viewport coordinates,
 * picked from six presets by orientation and aspect band. It then applies the orientation's scale.
 * Viewport x and y run from 0 to 1 across the camera's view, and z is the distance from the
 * camera, so the object keeps its screen-relative place.
 */
using UnityEngine;

public class SetLayout : MonoBehaviour {
	public Camera layoutCamera;
	public Vector3 portlaitPos4_3;
	public Vector3 portlaitPos3_2;
	public Vector3 portlaitPos16_9;
	public Vector3 landscapePos4_3;
	public Vector3 landscapePos3_2;
	public Vector3 landscapePos16_9;
	public bool scaleChange = false;
	public Vector3 portlaitScale;
	public Vector3 landscapeScale;
	
	// Use this for initialization
	void Start () {
		// With scaleChange off, both scale presets take the starting scale, so Update never
		// changes the scale.
		if(!scaleChange) portlaitScale = landscapeScale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		// Uses the same long-over-short aspect thresholds as SetCamera.
		float height = (Screen.width > Screen.height)?Screen.height:Screen.width;
		float width = (Screen.width > Screen.height)?Screen.width:Screen.height;
		
		// Unlike SetCamera, a square screen takes the portrait branch here.
		if(Screen.width > Screen.height) // LandScape
		{
			if(width/height < 1.3833333f) // 4:3
			{
				// layoutCamera must be assigned; each branch reads it.
				transform.position = layoutCamera.ViewportToWorldPoint(landscapePos4_3);
			}
			else if(width/height < 1.55f) // 3:2
			{
				transform.position = layoutCamera.ViewportToWorldPoint(landscapePos3_2);
			}
			else // 16:9 and taller
			{
				transform.position = layoutCamera.ViewportToWorldPoint(landscapePos16_9);
			}
			// The scale is applied after the position for every landscape band.
			transform.localScale = landscapeScale;
		}
		else // PortLait
		{
			if(width/height < 1.3833333f) // 4:3
			{
				transform.position = layoutCamera.ViewportToWorldPoint(portlaitPos4_3);
			}
			else if(width/height < 1.55f) // 3:2
			{
				transform.position = layoutCamera.ViewportToWorldPoint(portlaitPos3_2);
			}
			else // 16:9 and taller
			{
				transform.position = layoutCamera.ViewportToWorldPoint(portlaitPos16_9);
			}
			transform.localScale = portlaitScale;
		}

	}
}
