/// <summary>
/// GradientBlendBase subclass carrying colours and an optional owning layout node; isEnabled starts
/// true.
/// </summary>
internal sealed class TextRunCollection : GradientBlendBase
{
	private ColorValue[] colors;

	private BrushBase owner;

	internal bool isEnabled = true;

	public TextRunCollection()
	{
	}

	public TextRunCollection(int capacity)
		: base(capacity)
	{
	}

	internal TextRunCollection(BrushBase node)
	{
		owner = node;
	}

	/// <summary>
	/// Sets the colours, one for each offset.
	/// </summary>
	internal void SetColors(ColorValue[] values)
	{
		colors = values;
	}

	internal ColorValue[] GetColors()
	{
		return colors;
	}
}
