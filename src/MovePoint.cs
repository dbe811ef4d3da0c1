/*
 * Editor helper for one vertex of its parent's MovePath: it draws the point, moves it earlier or
 * later in the parent's points list, removes it, and drops it onto the ground below. Each list
 * operation looks up the MovePath on the direct parent, so the point must be parented to it.
 */
using UnityEngine;

public class MovePoint : MonoBehaviour {



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnDrawGizmos()
    {


        Gizmos.color = Color.green;
        Gizmos.DrawSphere(transform.position, 1);
        Gizmos.color = Color.white;


    }

    public void MoveForeward()
    {

        MovePath movePath=this.gameObject.transform.parent.gameObject.GetComponent<MovePath>();
        // IndexOf returns -1 for a point that is not in the list, and then no swap happens here.
        int index= movePath.points.IndexOf(this);

        if (index > 0)
        {

            movePath.Swap(index, index - 1);

        }
    }

    public void MoveBackwards()
    {

        MovePath movePath = this.gameObject.transform.parent.gameObject.GetComponent<MovePath>();
        int index = movePath.points.IndexOf(this);

        if (index < movePath.points.Count-1)
        {

            movePath.Swap(index, index + 1);

        }

    }
    public void Delete()
    {

        MovePath movePath = this.gameObject.transform.parent.gameObject.GetComponent<MovePath>();

        // Removing the point from the list first keeps the path from holding a destroyed
        // reference.
        movePath.points.Remove(this);

        DestroyImmediate(this.gameObject);
    }


    public void GroundPoint()
    {

        RaycastHit hit;


        // Only a hit within 100 units straight down moves the point.
        if (Physics.Raycast(this.transform.position, -Vector3.up, out hit, 100))
        {

            this.transform.position = hit.point;

        }


    }

    void OnDrawGizmosSelected()
    {

        RaycastHit hit;


        if (Physics.Raycast(this.transform.position, -Vector3.up, out hit, 100))
        {


            Gizmos.DrawLine(this.transform.position, hit.point);

        }



    }
}
