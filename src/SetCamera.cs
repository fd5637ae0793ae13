/*
 * Each frame, this moves the camera and sets its lens from one of six inspector presets. The
 * preset is chosen by orientation and by the ratio of the screen's long side to its short side. A
 * float preset becomes orthographicSize on an orthographic camera and fieldOfView on a perspective
 * one. Because this runs in Update, the presets win over any other script that changes this
 * camera's position or lens.
 */
using UnityEngine;

public class SetCamera : MonoBehaviour {
	public Vector3 portlaitPos4_3;	
	public Vector3 portlaitPos3_2;	
	public Vector3 portlaitPos16_9;	
	public Vector3 landscapePos4_3;	
	public Vector3 landscapePos3_2;
	public Vector3 landscapePos16_9;	
	public float portlaitFov4_3;
	public float portlaitFov3_2;
	public float portlaitFov16_9;
	public float landscapeFov4_3;
	public float landscapeFov3_2;
	public float landscapeFov16_9;
	
	void Update ()
	{
		// height is always the shorter side and width the longer, so width/height is at least 1 in
		// both orientations. For example, 1080x1920 and 1920x1080 both give 1.778.
		float height = (Screen.width > Screen.height)?Screen.height:Screen.width;
		float width = (Screen.width > Screen.height)?Screen.width:Screen.height;

		// A square screen, with equal sides, falls into the landscape branch.
		if(Screen.width < Screen.height) // PortLait
		{
			// The thresholds sit between standard ratios: 4:3 is 1.333, 3:2 is 1.5 and 16:9 is
			// 1.778. A ratio of 1.55 or more takes the 16:9 presets.
			if(width/height < 1.3833333f) // 4:3
			{
				transform.position = portlaitPos4_3;
				// An orthographic size is half the view height in world units, while a field of
				// view is in degrees, so each preset must suit the camera's projection.
				if(GetComponent<Camera>().orthographic){ GetComponent<Camera>().orthographicSize = portlaitFov4_3;}
				else{ GetComponent<Camera>().fieldOfView = portlaitFov4_3; }
			}
			else if(width/height < 1.55f) // 3:2
			{
				transform.position = portlaitPos3_2;
				if(GetComponent<Camera>().orthographic){ GetComponent<Camera>().orthographicSize = portlaitFov3_2;}
				else{ GetComponent<Camera>().fieldOfView = portlaitFov3_2; }
			}
			else // 16:9 and taller
			{
				transform.position = portlaitPos16_9;
				if(GetComponent<Camera>().orthographic){ GetComponent<Camera>().orthographicSize = portlaitFov16_9;}
				else{ GetComponent<Camera>().fieldOfView = portlaitFov16_9; }
			}
		}
		else // Landscape
		{
			// The landscape branch uses the same ratio bands as the portrait one, applying the
			// landscape presets.
			if(width/height < 1.3833333f) // 4:3
			{
				transform.position = landscapePos4_3;
				if(GetComponent<Camera>().orthographic){ GetComponent<Camera>().orthographicSize = landscapeFov4_3;}
				else{ GetComponent<Camera>().fieldOfView = landscapeFov4_3; }
			}
			else if(width/height < 1.55f) // 3:2
			{
				transform.position = landscapePos3_2;
				if(GetComponent<Camera>().orthographic){ GetComponent<Camera>().orthographicSize = landscapeFov3_2;}
				else{ GetComponent<Camera>().fieldOfView = landscapeFov3_2; }
			}
			else // 16:9 and taller
			{
				transform.position = landscapePos16_9;
				if(GetComponent<Camera>().orthographic){ GetComponent<Camera>().orthographicSize = landscapeFov16_9;}
				else{ GetComponent<Camera>().fieldOfView = landscapeFov16_9; }
			}
		}

	}
}
