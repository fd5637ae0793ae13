using UnityEngine;

public class Rotater : MonoBehaviour {

    public float init;

	public Vector3 axis;
    public float speed;
	public float amp;

	void Start () {
	
	}
	
	void Update () {
        // The noise is sampled along time, so speed sets how fast the turn rate changes.
        transform.Rotate(axis, amp * Perlin.Noise(new Vector2(init, Time.time * speed)));
	}
}
