/*
 * Deactivates its GameObject at Start unless running on the chosen platform.
 */
using UnityEngine;

public class PlatformDependentObject : MonoBehaviour
{
    public RuntimePlatform platform;

    void Start()
    {
		if(Application.platform != platform)
		{
			gameObject.SetActive(false);
		}
    }
}
