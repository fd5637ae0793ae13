/*
 * Scrolls this object's main texture sideways at speed offset units per second.
 */
using UnityEngine;

public class UvAnimator : MonoBehaviour {

	public bool setup;

	public Vector2 offset;
	public float speed;

	public float uvWeight = 0.1f;

	void Start () {
		GetComponent<Renderer>().material.mainTextureOffset = offset;
	}
	
	void Update () {
		GetComponent<Renderer>().material.mainTextureOffset = offset;
		offset += speed * Time.deltaTime * Vector2.right;
	}
}
