/// <summary>
/// The menu's popup kinds: shop and crew.
/// </summary>
public enum POPUPTYPEMENU
{
	SHOP,
	CREW
}
