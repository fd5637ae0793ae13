/*
 * When OnClick is invoked, it loads the level named by sceneName.
 */
using UnityEngine;

public class SceneFlip : MonoBehaviour {

	public string sceneName;

    void OnClick()
    {
		Application.LoadLevel(sceneName);
    }
}
