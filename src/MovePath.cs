/*
 * Holds an ordered list of child MovePoint transforms that form a polyline, and finds the point at
 * a given fraction or distance along it. Awake caches the point positions and the total length,
 * which MoveObject reads. The editor gizmo and Test rebuild the cached positions from the current
 * transforms. Test seeds an empty path with two points ten units apart, or inserts a new point at
 * the marker position on the segment where the marker falls.
 */
using UnityEngine;
using System.Collections.Generic;

public class MovePath : MonoBehaviour {

    public List<MovePoint> points;


    /// <summary>
    /// Holds the cached positions. The public lookup methods fill this lazily if Awake has not run,
    /// as in the editor.
    /// </summary>
    private Vector3[] vector3Points;


    /// <summary>
    /// Editor marker measured in thousandths of the total length, so 500 means halfway along the
    /// path.
    /// </summary>
    [Range(0, 1000)]
    public float markerPosition;

    [HideInInspector]
    public float length;

    public float speed=1;



    void Awake() {

        vector3Points = GetVector3FromList(points);
        length = GetPolyLineLength(vector3Points);
    
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Test()
    {
        if (points == null) return;

        if (points.Count == 0)
        {
            GameObject newMovePoint = new GameObject();
            newMovePoint.transform.parent = this.transform;
            newMovePoint.transform.position = this.transform.position;
            newMovePoint.name = "MovePoint";
            MovePoint mvP = newMovePoint.AddComponent<MovePoint>();
            points.Add(mvP);

            GameObject newMovePoint2 = new GameObject();
            newMovePoint2.transform.parent = this.transform;
            newMovePoint2.transform.position = this.transform.position + Vector3.forward*10;
            newMovePoint2.name = "MovePoint";
            MovePoint mvP2 = newMovePoint2.AddComponent<MovePoint>();
            points.Add(mvP2);

        }
        else
        {
            vector3Points = GetVector3FromList(points);
            
            
            // The index is the segment that holds the marker, so the new point goes right after
            // that segment's start point and splits the segment in two.
            int index = GetIndexFromPercent(vector3Points, markerPosition/1000f);


            GameObject newMovePoint = new GameObject();
            newMovePoint.transform.parent = this.transform;
            newMovePoint.transform.position = GetPointOnPolyLine(vector3Points, markerPosition / 1000f);
            newMovePoint.name = "MovePoint";
            MovePoint mvP = newMovePoint.AddComponent<MovePoint>();
            points.Insert(index + 1, mvP);


        }



    }

    void OnDrawGizmos()
    {
        if (points == null) return;
       
        if (points.Count == 0) return;


        vector3Points = GetVector3FromList(points);
        Vector3 point = GetPointOnPolyLine(vector3Points,markerPosition/1000f);
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(point, 0.5f);
            Gizmos.color = Color.white;


    }

    /// <summary>
    /// Only reorders the list entries. The child transforms stay where they are, so the shape of
    /// the path changes.
    /// </summary>
    public void Swap(int indexA, int indexB)
    {
        MovePoint pointA = points[indexA];
        points[indexA] = points[indexB];
        points[indexB] = pointA;
        
    }

    Vector3[] GetVector3FromList(List<MovePoint> pPoints) {
       Vector3[] vectorPoints = new Vector3[pPoints.Count];

        for (int i = 0; i < pPoints.Count; i++)
        {
            vectorPoints[i] = pPoints[i].transform.position;

        }

        return vectorPoints;
    }

    /// <summary>
    /// Sums the segment lengths, so an array with one point or none gives 0.
    /// </summary>
    float GetPolyLineLength(Vector3[] pPolyLine) {
        float distance = 0;

        if (pPolyLine == null) return 0;
        for (int i = 0; i < pPolyLine.Length - 1; i++)
        {


            distance += Vector3.Distance(pPolyLine[i], pPolyLine[i + 1]);

        }

        return distance;
    
    }



    /// <summary>
    /// Returns the first segment whose end reaches the target distance. It returns -1 when there
    /// are fewer than two points or when the target lies past the end.
    /// </summary>
    int GetIndexFromPercent(Vector3[] pPolyLine, float pPercent) { 

        float targetLength=GetPolyLineLength(pPolyLine)*pPercent;

        float currentLength=0;

        for (int i = 0; i < pPolyLine.Length - 1; i++)
        {

            
            float dis=Vector3.Distance(pPolyLine[i], pPolyLine[i + 1]);
            currentLength +=dis;

            if (currentLength >= targetLength) {

                return i;
            }

        }

        return -1;
    }

    /// <summary>
    /// Needs at least one point. pPercent is scaled by the length of the given points, so 0 gives
    /// the first point and 1 gives the last, in the editor as well as in play.
    /// </summary>
    public Vector3 GetPointOnPolyLine(float pPercent) {
        if (vector3Points == null) { vector3Points = GetVector3FromList(points); }
        return GetPointOnPolyLine(vector3Points, pPercent);
    }
    /// <summary>
    /// Walks the segments until the running length reaches the target, then steps back from that
    /// segment's end by the overshoot.
    /// </summary>
    Vector3 GetPointOnPolyLine(Vector3[] pPolyLine, float pPercent) {

        Vector3 newPoint = pPolyLine[0];

        float targetLength = GetPolyLineLength(pPolyLine) * pPercent;

        float currentLength = 0;

        for (int i = 0; i < pPolyLine.Length - 1; i++)
        {


            float dis = Vector3.Distance(pPolyLine[i], pPolyLine[i + 1]);
            currentLength += dis;



            if (currentLength >= targetLength)
            {

                float remainingDis = currentLength - targetLength;

                Vector3 dir = pPolyLine[i] - pPolyLine[i + 1];
                dir.Normalize();
                float rest = dis - remainingDis;
               
                // Example: points (0,0,0), (10,0,0), (10,0,10) with pPercent 0.75 give a target of
                // 15. The running length is 10 after the first segment and 20 after the second, so
                // remainingDis is 5 and rest is 5. dir is (0,0,-1), so the result is (10,0,5).
                newPoint = pPolyLine[i] - dir * rest;

                return newPoint;

            }

        }

        return newPoint;
    }


    public Vector3 GetPointOnPolyLineLength(float pLength)
    {
        if (vector3Points == null) { vector3Points = GetVector3FromList(points); }
        return GetPointOnPolyLineLength(vector3Points, pLength);
    }

    /// <summary>
    /// Does the same walk as the percent version but takes an absolute distance, which is what
    /// MoveObject tracks. A distance of 0 returns the first point.
    /// </summary>
    Vector3 GetPointOnPolyLineLength(Vector3[] pPolyLine, float pLength)
    {

        Vector3 newPoint = pPolyLine[0];

        float targetLength = pLength;

        float length = 0;

        for (int i = 0; i < pPolyLine.Length - 1; i++)
        {


            float dis = Vector3.Distance(pPolyLine[i], pPolyLine[i + 1]);
            length += dis;



            if (length >= targetLength)
            {

                float remainingDis = length - targetLength;

                Vector3 dir = pPolyLine[i] - pPolyLine[i + 1];
                dir.Normalize();
                float rest = dis - remainingDis;

                newPoint = pPolyLine[i] - dir * rest;

                return newPoint;

            }

        }

        return newPoint;
    }
}
