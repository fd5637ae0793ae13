/*
 * Drives the PerlinMove on this object by the clock's current second. After second 30, amp grows
 * by ampSpeed per second, and after second 50 octave2 goes up by one. At second 0, a three-second
 * tween eases amp back to its start value. Between seconds 1 and 30, amp, octave2 and the scale
 * are reset every frame.
 */
using UnityEngine;
using System;

public class PerlinCtrl : MonoBehaviour {
	PerlinMove pm;

	float startAmp;

    Vector3 startScale;
    float startMagnitude;
    Vector3 startNorm;
    public float ampSpeed;

    bool isTweening = false;

	int startOctave2;

	void Start () {
        pm = GetComponent<PerlinMove>();
		startAmp = pm.amp;

        startScale = transform.localScale;
	    startNorm = transform.localScale.normalized;
	    startMagnitude = transform.localScale.magnitude;

		startOctave2 = pm.octave2;
	}
	
	void Update () {

        if (DateTime.Now.Second > 30)
        {
            pm.amp += ampSpeed*Time.deltaTime;

           
            
            if (DateTime.Now.Second > 50)
            {
                pm.octave2 = startOctave2+1;
            }
        }
        else if (DateTime.Now.Second == 0)
        {
            // isTweening, cleared by OnComplete, stops each frame within second 0 from starting
            // another tween.
            if (!isTweening)
            {
                isTweening = true;
                iTween.ValueTo(gameObject, iTween.Hash("time", 3.0f, "from", pm.amp, "to", startAmp,
            "onupdate", "OnUpdate", "onupdatetarget", gameObject, "oncomplete", "OnComplete", "oncompletetarget", gameObject,
            "easetype", iTween.EaseType.easeOutExpo));
            }

        }
        else
        {
            pm.amp = startAmp;
            transform.localScale = startScale;
			pm.octave2 = startOctave2;
        }

	}

    void OnUpdate(float param)
    {
        pm.amp = param;
		// octave2 falls from three times its start value as the milliseconds rise; e.g. a start of
		// 2 at 450 ms gives 6 - 4 = 2, and the next line keeps it from going below the start.
		pm.octave2 = startOctave2*3 - DateTime.Now.Millisecond/100;
		if (pm.octave2 < startOctave2) pm.octave2 = startOctave2;
    }

    void OnComplete()
    {
        isTweening = false;
    }
}
