using UnityEngine;

/// <summary>
/// The circle the menu's follow point stays within.
/// </summary>
public class MenuBounds : MonoBehaviour
{
	public float radius;
}
