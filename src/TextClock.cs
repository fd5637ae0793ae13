/*
 * Shows one digit of the current local 24-hour time in this object's TextMesh, chosen by type, so
 * four instances can spell out the hours and minutes.
 */
using UnityEngine;

public class TextClock : MonoBehaviour {
	TextMesh textMesh;
	public enum ClockType { Hour10, Hour01, Min10, Min01 };
	public ClockType type = ClockType.Hour10;

	// Use this for initialization
	void Start () {
		textMesh = GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
		if(type == ClockType.Hour10)
		{
			// The hour-tens digit is blank below 10, so 9:05 reads as " 9" and not "09".
			textMesh.text = (System.DateTime.Now.Hour>9)?(System.DateTime.Now.Hour/10).ToString():"";
		}
		else if(type == ClockType.Hour01)
		{
			textMesh.text = (System.DateTime.Now.Hour%10).ToString();
		}
		else if(type == ClockType.Min10)
		{
			// Minute 7 gives "0" and minute 42 gives "4".
			textMesh.text = (System.DateTime.Now.Minute<10)?"0":(System.DateTime.Now.Minute/10).ToString();
		}
		else if(type == ClockType.Min01)
		{
			textMesh.text = (System.DateTime.Now.Minute%10).ToString();
		}
		
	}
}
