/// <summary>
/// Abstract layout node that subclasses lay out in a LayoutArea through several overloads and then
/// arrange, and that can be cloned through IDuplicable.
/// </summary>
internal abstract class BrushBase : IDuplicable
{
	internal abstract bool Layout(BrushBase parent, object area, ContentGraphics.LayoutFactory factory, bool measureOnly, ColorSpace colorSpace);

	/// <summary>
	/// Adds allowBreak, keepTogether and isLast to the five shared parameters; each subclass
	/// decides what the bool result means.
	/// </summary>
	internal abstract bool LayoutWithFlags(BrushBase parent, object area, ContentGraphics.LayoutFactory factory, bool measureOnly, ColorSpace colorSpace, bool allowBreak, bool keepTogether, bool isLast);

	/// <summary>
	/// Adds only allowBreak, so a caller that also needs keepTogether or isLast has to use the
	/// longer variants.
	/// </summary>
	internal abstract bool LayoutWithBreak(BrushBase parent, object area, ContentGraphics.LayoutFactory factory, bool measureOnly, ColorSpace colorSpace, bool allowBreak);

	internal abstract bool LayoutWithOptions(BrushBase parent, object area, ContentGraphics.LayoutFactory factory, bool measureOnly, ColorSpace colorSpace, bool allowBreak, bool keepTogether);

	internal abstract void Arrange(object area);

	public abstract BrushBase Clone();

	object IDuplicable.Clone()
	{
		return Clone();
	}
}
