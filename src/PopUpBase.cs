/*
 * Slides a UI panel horizontally with LeanTween. Awake parks it at x -1925 and hides it, and
 * MakeIntro activates it and eases it to the anchored origin. MakeOutro eases it from its current
 * spot to x 1925 and then hides it.
 */
using UnityEngine;

public class PopUpBase : MonoBehaviour
{
    public POPUPTYPEMENU popUpType;
    Vector2 startPosition = new Vector2(-1925, 0);
    Vector2 endPosition = Vector2.zero;
    Vector2 outPosition = new Vector2(1925, 0);

    public virtual void MakeIntro()
    {
        gameObject.SetActive(true);
        LeanTween.value(gameObject, SetPopUpMissionPosition, startPosition, endPosition, 0.5f).setEase(LeanTweenType.easeOutBack);
    }

    public virtual void MakeOutro()
    {
        LeanTween.value(gameObject, SetPopUpMissionPosition, gameObject.GetComponent<RectTransform>().anchoredPosition, outPosition, 0.5f).setEase(LeanTweenType.easeOutBack);
        // Hiding waits 0.5 s, the tween's length, so the panel finishes sliding out before it is
        // deactivated.
        LeanTween.delayedCall(0.5f, Deactivate);
    }

    void Deactivate()
    {
        gameObject.SetActive(false);
    }

    void SetPopUpMissionPosition(Vector2 pPosition)
    {
        gameObject.GetComponent<RectTransform>().anchoredPosition = pPosition;
    }


    public virtual void Awake()
    {
        gameObject.GetComponent<RectTransform>().anchoredPosition = startPosition;
        gameObject.SetActive(false);
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
