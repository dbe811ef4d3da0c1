/// <summary>
/// One method, MakeDestruction, taking no arguments and returning nothing.
/// </summary>
public interface IExplosionDamage
{
	void MakeDestruction();
}
