/*
 * Keeps one object alive across scene loads that caps the frame rate at 60, keeps the screen awake
 * and loads the build's scenes in turn. A copy created when a scene loads destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AppUtil : MonoBehaviour {

    private static AppUtil instance;

    private int currentScene = 0;

    void Awake() {

        if (instance != null)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            Application.targetFrameRate = 60;
            DontDestroyOnLoad(gameObject);
            instance = this;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
    }

    public void SceneChange()
    {

        // With 3 scenes, successive calls load scenes 1, 2, 0, 1 and so on.
        if (++currentScene >= SceneManager.sceneCountInBuildSettings)
        {
            currentScene = 0;
        }
  
    AsyncOperation ao = SceneManager.LoadSceneAsync(currentScene);
    ao.allowSceneActivation = true;

    }
}
