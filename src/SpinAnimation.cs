using UnityEngine;

public class SpinAnimation : MonoBehaviour
{
	void Awake()
	{
		transform.RotateAround(Vector3.up, Random.Range(0f,180f));
	}
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
		transform.RotateAround(Vector3.up, Time.deltaTime);
    }
}
