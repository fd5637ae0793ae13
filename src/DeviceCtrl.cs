using UnityEngine;

public class DeviceCtrl : MonoBehaviour {

    void Awake()
    {
        // -1 is Unity's SleepTimeout.NeverSleep.
        Screen.sleepTimeout = -1;
    }
}
