using UnityEngine;

public class OnClickWakeUp : MonoBehaviour {

    public float idelTime = 5f;
    public GameObject tgt;

    float idelingTime;
    Color origColor;

    bool isTweening = false;

    void Awake()
    {
        origColor = tgt.GetComponent<Renderer>().material.color;
    }

    void Update() {
        // A tap stops any fade, restores the original colour and shows the target at once.
        if (Input.GetMouseButtonDown(0)) {
            iTween.Stop(tgt);
            isTweening = false;
            tgt.GetComponent<Renderer>().material.color = origColor;
            tgt.SetActive(true);
            idelingTime = 0f;
        } else {
			idelingTime += Time.deltaTime;
            // The fade starts only once per idle period while the target is visible, and the flag
            // stops it from starting again each frame.
            if (idelingTime > idelTime && tgt.activeInHierarchy && !isTweening)
            {
                isTweening = true;
                // The fade runs on tgt, and OnFadeOut on this object hides tgt when it ends.
                iTween.FadeTo(tgt, iTween.Hash("time", 1f, "alpha",0f, "oncompletetarget", gameObject, "oncomplete", "OnFadeOut"));
            }
        }
    }


    void OnFadeOut()
    {
        isTweening = false;
        tgt.SetActive(false);
    }
}
