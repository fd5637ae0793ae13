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
			// Takes the first three characters of the current culture's full month name, or all
			// of a shorter one, for example "Jan. " or "1月. ".
			string month = System.DateTime.Now.ToString("MMMM");
			textMesh.text = month.Substring(0,Mathf.Min(3, month.Length)) + ". ";
		}
		// The day is zero-padded to two digits, so 3 becomes "03".
		textMesh.text = textMesh.text + ((System.DateTime.Now.Day<10)?"0":"") + System.DateTime.Now.Day.ToString() + " ";
		
	}
}
