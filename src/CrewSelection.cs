using UnityEngine;

/// <summary>
/// The crews, lined up along x.
/// </summary>
public class CrewSelection : MonoBehaviour
{
	public Transform[] allCrews;

	/// <summary>
	/// Moves the camera back to the x of the current crew.
	/// </summary>
	public void SetCrewBack()
	{
		var cam = TouchControlCrew.Instance.cam;
		var position = cam.position;
		position.x = allCrews[GameManager.Instance().currentCrewNumber].position.x;
		cam.position = position;
	}
}
