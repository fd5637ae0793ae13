/*
 * At Start, this shows the japanese text when the system language is Japanese, and the english
 * text otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIL10nText : MonoBehaviour {
	public string japanese;
	public string english;

	void Start () {
		GetComponent<Text>().text = (Application.systemLanguage == SystemLanguage.Japanese)
			? japanese : english;
	}
}
