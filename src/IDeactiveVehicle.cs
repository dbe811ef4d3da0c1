/// <summary>
/// One method, DeactivateVehicle, taking no arguments and returning nothing.
/// </summary>
public interface IDeactiveVehicle
{
	void DeactivateVehicle();
}
