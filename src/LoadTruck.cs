using UnityEngine;

/// <summary>
/// A load that a truck can carry.
/// </summary>
public class LoadTruck : MonoBehaviour
{
}
