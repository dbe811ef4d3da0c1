using UnityEngine;
using System;

public class GameGUIController : MonoBehaviour
{
	public static event Action<string> ButtonPressed;

	/// <summary>
	/// Called by the GUI's buttons with the button's name.
	/// </summary>
	public void PressButton(string pName)
	{
		if (ButtonPressed != null)
		{
			ButtonPressed(pName);
		}
	}
}
