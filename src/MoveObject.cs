/*
 * Drives a Rigidbody back and forth along a MovePath. Start turns startPercent into a distance
 * using the path length, which MovePath.Awake computes. Update then moves that distance by speed
 * each frame and places the body at the matching point plus the offset.
 */
using UnityEngine;

public class MoveObject : MonoBehaviour {

    public MovePath movePath;

    [Range(0, 1)]
    public float startPercent;

    public float speed;

    float currentPosition;

    public Vector3 offset;

    public bool forward=true;
    // Use this for initialization
    void Start () {

        currentPosition = movePath.length * startPercent;
	
	}
	
	// Update is called once per frame
	void Update () {

        currentPosition += Time.deltaTime * speed * (forward?1:-1);

        // An overshoot is clamped to the end and the direction flips, so the object ping-pongs.
        // With a zero-length path it flips every frame.
        if (currentPosition > movePath.length)
        {
            forward = !forward;
            currentPosition = movePath.length;
        }

        if (currentPosition < 0)
        {
            forward = !forward;
            currentPosition = 0;

        }

        this.gameObject.GetComponent<Rigidbody>().MovePosition(movePath.GetPointOnPolyLineLength(currentPosition) + offset);
	
	}


    public void SnapToPath()
    {
        if (movePath == null) return;
        Vector3 point = movePath.GetPointOnPolyLine(startPercent);
        transform.position = point + offset;

    }

    void OnDrawGizmosSelected() {

        Vector3 point = movePath.GetPointOnPolyLine(startPercent);
        Gizmos.color = Color.blue;
        Gizmos.DrawSphere(point, 0.75f);
        Gizmos.color = Color.white;


    }

}
