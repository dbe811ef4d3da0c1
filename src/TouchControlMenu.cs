/*
 * Pans a follow point over the ground as the pointer is dragged. The point is kept inside the
 * circle of the MenuBounds found on "#LevelBounds" at Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TouchControlMenu : MonoBehaviour, IDragHandler, IBeginDragHandler {

	public Transform followPoint;
	public MenuBounds menuBounds;

    // Use this for initialization
    void Start()
    {
		menuBounds = GameObject.Find("#LevelBounds").GetComponent<MenuBounds>();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (Input.touchCount != 1 && Application.platform == RuntimePlatform.WindowsEditor)
        {

        }

    }
    
	public void OnDrag(PointerEventData eventData)
    {
        if (Input.touchCount == 1 || Application.platform == RuntimePlatform.WindowsEditor)
        {
            Vector3 delta = new Vector3(eventData.delta.x, 0, eventData.delta.y);
			// The 45-degree turn maps screen motion onto the diagonal ground axes. A 10 px
			// rightward drag lowers x by about 7.07 and raises z by about 7.07.
			delta = Quaternion.AngleAxis(45, Vector3.up) * delta;
			followPoint.transform.position -= (delta);
			Vector3 levelCenter = followPoint.transform.position;
			levelCenter.y = 0;
			// The distance ignores height. A point beyond the radius is pulled back along its
			// direction from the centre, so radius 10 and distance 12 give 10.
			if(Vector3.Distance(levelCenter,menuBounds.transform.position)>menuBounds.radius)
			{
				Vector3 direction =menuBounds.transform.position - levelCenter; 
				 direction = direction.normalized;
				followPoint.transform.position = menuBounds.transform.position - direction * menuBounds.radius;

			}

        }
    }


}
