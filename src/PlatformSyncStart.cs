using UnityEngine;

/// <summary>
/// Editor only: while not playing, keeps start on this object's position.
/// </summary>
[ExecuteInEditMode]
public class PlatformSyncStart : MonoBehaviour
{
	#pragma warning disable CS0649

	public Transform start;

	// Use this for initialization
	void Start()
	{

	}
	
	// Update is called once per frame
	void Update()
	{
		if (!Application.isPlaying)
		{
			if (start != null)
			{
				start.position = transform.position;
			}
		}
	}
}
