using UnityEngine;

/// <summary>
/// A vehicle model that camera focus areas ignore.
/// </summary>
public class VehicleDummy : MonoBehaviour
{
}
