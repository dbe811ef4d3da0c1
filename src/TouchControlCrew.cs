/*
 * Pans the camera sideways while the crew line-up is dragged. When the drag ends, it steps the
 * crew pop-up by the direction the camera moved, and puts the selection back if the step is
 * refused. Each frame it also refreshes the crew counter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TouchControlCrew : Singleton<TouchControlCrew>, IDragHandler, IBeginDragHandler , IEndDragHandler
{
    public Transform cam;
    float startX;
    bool isSwipe = false;

    public CrewSelection crewSelection;
	public CrewPopUp crewPopUp;

	public Text crewNumberText;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
		// The crew number is zero-based, so the first of four crews shows "1/4".
		crewNumberText.text = (GameManager.Instance().currentCrewNumber+1)+ "/" + crewSelection.allCrews.Length  ;
    }

    #region IBeginDragHandler implementation

    public void OnBeginDrag(PointerEventData eventData)
    {
        startX = cam.position.x;
        isSwipe = true;
    }

    #endregion

    #region IEndDragHandler implementation

    public void OnEndDrag(PointerEventData eventData)
    {
        // Dragging right lowers cam x, which gives a positive distance and calls Previous.
        // Dragging left gives Next. A zero distance calls neither and leaves action true.
        float dist = startX - cam.position.x;
		bool action = true;
        if (dist < 0)
		{
            action = crewPopUp.Next();
		}
        if (dist > 0)
		{
            action = crewPopUp.Previous();
		}
		if(!action)
		{
		crewSelection.SetCrewBack();
		}
		
    }

    #endregion

    public void OnDrag(PointerEventData eventData)
    {
        if (Input.touchCount == 1 || Application.platform == RuntimePlatform.WindowsEditor)
        {
            Vector3 delta = new Vector3(eventData.delta.x, 0, 0);
            // Dividing by 200 scales the drag, so a 100-pixel drag moves the camera 0.5 units.
            cam.position -= (delta/200);
        }
    }
}
