using UnityEngine;

public class Rotater : MonoBehaviour {

    public float init;

	public Vector3 axis;
    public float speed;
	public float amp;

	void Start () {
	
	}
	
	void Update () {
        // Time.deltaTime is per frame rather than accumulated, so the noise sample stays near init
        // and the spin follows the frame time.
        transform.Rotate(axis, amp * Perlin.Noise(new Vector2(init, Time.deltaTime * speed)));
	}
}
