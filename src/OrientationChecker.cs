/*
 * Publishes, through static fields any script can read, whether the screen is wider than tall and
 * whether that flipped since the previous frame.
 */
using UnityEngine;

public class OrientationChecker : MonoBehaviour {

	public static bool isLandscape = true;
	private bool _isLandscape = true;
	public static bool isChanged = true;

	void Update() {
		isLandscape = (Screen.orientation == ScreenOrientation.LandscapeLeft) || (Screen.orientation == ScreenOrientation.LandscapeLeft) || (Screen.orientation == ScreenOrientation.LandscapeRight);
		isLandscape = (Screen.width > Screen.height);
		// Both fields start true, so on the first frame isChanged is true only if the screen is in
		// portrait.
		isChanged = !(isLandscape == _isLandscape);
		_isLandscape = isLandscape;
	}
}
