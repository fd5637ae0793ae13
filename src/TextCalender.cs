using UnityEngine;

public class TextCalender : MonoBehaviour {
	TextMesh textMesh;

	public enum MonthType { Alphabet=0, Digit };
	public MonthType monthType = MonthType.Alphabet;

	// Use this for initialization
	void Start () {
		textMesh = GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
		if(monthType == MonthType.Digit)
		{
			textMesh.text = System.DateTime.Now.Month.ToString() + "/";
		}
		else
		{
			// Takes the first three characters of the current culture's full month name, for
			// example "Jan. ".
			textMesh.text = System.DateTime.Now.ToString("MMMM").Substring(0,3) + ". ";
		}
		// The day is zero-padded to two digits, so 3 becomes "03".
		textMesh.text = textMesh.text + ((System.DateTime.Now.Day<10)?"0":"") + System.DateTime.Now.Day.ToString() + " ";
		
	}
}
