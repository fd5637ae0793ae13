using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class CanvasGroupGUI : MonoBehaviour {

    public float initShowDuration = -1;
    public float duration = 0.6f;
    public iTween.EaseType easeType = iTween.EaseType.easeOutExpo;

    private CanvasGroup canvasGroup;

    private bool isShown = true;

    private float idlingTime = 0f;

    public float idleTime = 5f;



    void Awake()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        if (initShowDuration > 0) idlingTime = -initShowDuration;
    }

    public void Toggle()
    {
        iTween.Stop(gameObject);

        if (isShown)
        {
            Hide();
        }
        else
        {
            Show();
        }

    }

    public void Show()
    {

        if (canvasGroup == null)
        {
            canvasGroup = GetComponent<CanvasGroup>();
        }
        Debug.Log("Show " + name);
        canvasGroup.gameObject.SetActive(true);

        isShown = true;
        idlingTime = -duration;

        iTween.Stop(gameObject);

        iTween.ValueTo(gameObject, iTween.Hash("time", duration, "from", canvasGroup.alpha, "to", 1.0f,
            "onupdate", "UpdateAlpha",
            "easetype", easeType));


    }

    public void Hide()
    {
        iTween.Stop(gameObject);

        isShown = false;

        iTween.ValueTo(gameObject, iTween.Hash("time", duration, "from", canvasGroup.alpha, "to", 0f,
            "onupdate", "UpdateAlpha", "oncomplete", "OnComplete",
            "easetype", easeType));
    }

    public void HideImmediatly()
    {
        iTween.Stop(gameObject);

        isShown = false;
        gameObject.SetActive(false);

    }

    void UpdateAlpha(float value)
    {
#if UNITY_EDITOR
        if (canvasGroup == null)
        {
            canvasGroup = GetComponent<CanvasGroup>();
        }
#endif
        canvasGroup.alpha = value;
    }

    void OnComplete()
    {
        canvasGroup.gameObject.SetActive(false);
    }

    void Update()
    {
        if(idleTime < 0f)
        {
            return;
        }

        if (isShown)
        {
            idlingTime += Time.deltaTime;
            if (Input.GetMouseButton(0))
            {
                idlingTime = 0f;
            }

            if (idlingTime > idleTime)
            {
                Hide();
            }
        }
    }
}
