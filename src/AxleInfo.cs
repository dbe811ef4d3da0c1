/// <summary>
/// Serializable settings of one axle: its two wheels, drive, steering.
/// </summary>
[System.Serializable]
public class AxleInfo
{
	public UniWheel leftUniWheel;
	public UniWheel rightUniWheel;
	public bool motor;
	public bool steering;
	public float steeringFactor = 1;
}
