/*
 * Each time the object is enabled, this picks spriteJp when the system language is Japanese, and
 * spriteEng otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIL10nTexture : MonoBehaviour {
	public Sprite spriteJp;
	public Sprite spriteEng;

	// Use this for initialization
	void OnEnable () {
		GetComponent<Image>().sprite = (Application.systemLanguage == SystemLanguage.Japanese) ? spriteJp : spriteEng;
	}
}
