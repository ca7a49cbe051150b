/// <summary>
/// Annotation subtype built on dlq. Its four constructors only forward the optional font, layout
/// node or bounds to the matching base constructor and add no logic of their own. Its one field
/// holds a default text looked up from the string table when an instance is created.
/// </summary>
internal sealed class TitledAnnotation : dlq
{
	private string defaultText = StringLookup.sfz(-1029565893);

	/// <summary>
	/// Initializes a new instance of the TitledAnnotation class.
	/// </summary>
	public TitledAnnotation()
	{
	}

	/// <summary>
	/// Initializes a new instance of the TitledAnnotation class.
	/// </summary>
	/// <param name="font">The font.</param>
	public TitledAnnotation(FontBase font) : base(font)
	{
	}

	/// <summary>
	/// Initializes a new instance of the TitledAnnotation class.
	/// </summary>
	/// <param name="font">The font.</param>
	/// <param name="node">The layout node.</param>
	public TitledAnnotation(FontBase font, BrushBase node) : base(font, node)
	{
	}

	/// <summary>
	/// Initializes a new instance of the TitledAnnotation class.
	/// </summary>
	/// <param name="font">The font.</param>
	/// <param name="bounds">The coordinates of the annotation.</param>
	public TitledAnnotation(FontBase font, Rect bounds) : base(font, bounds)
	{
	}
}
