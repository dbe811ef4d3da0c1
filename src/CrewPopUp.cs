using UnityEngine;

public class CrewPopUp : PopUpBase
{
	public CrewSelection crewSelection;

	/// <summary>
	/// Shows the next crew; false at the last one.
	/// </summary>
	public bool Next()
	{
		return ChangeCrew(1);
	}

	/// <summary>
	/// Shows the previous crew; false at the first one.
	/// </summary>
	public bool Previous()
	{
		return ChangeCrew(-1);
	}

	private bool ChangeCrew(int pStep)
	{
		var crew = GameManager.Instance().currentCrewNumber + pStep;
		if (crew < 0 || crew >= crewSelection.allCrews.Length)
		{
			return false;
		}
		GameManager.Instance().currentCrewNumber = crew;
		crewSelection.SetCrewBack();
		return true;
	}
}
