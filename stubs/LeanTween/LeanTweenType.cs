// Stand-in for the LeanTween plug-in's ease types.
public enum LeanTweenType
{
	linear,
	easeOutBack
}
