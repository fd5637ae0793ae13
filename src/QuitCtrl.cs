/*
 * Quits the application on any frame where Home, Escape or Menu is held.
 */
using UnityEngine;

public class QuitCtrl : MonoBehaviour {
	void Update ()
	{
		if(Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu))
		{
			Application.Quit();
		}
	}
}
