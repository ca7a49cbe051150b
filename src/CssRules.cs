/*
 * A resource dictionary: the one a widget appearance stores under DR, or the copy a content
 * stream keeps of its resources.
 */
internal sealed class CssRules : PropertyBag
{
	internal CssRules()
	{
	}

	internal CssRules(PropertyBag resources) : base(resources)
	{
	}
}
