/*
 * Stops the screen from dimming or sleeping once this object wakes.
 */
using UnityEngine;

public class DeviceCtrl : MonoBehaviour {

    void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
}
