/*
 * Abstract base for a form drawing object. The constructor rejects a null dictionary, builds a
 * fresh XObject dictionary with Subtype 2, then hands the given dictionary and the RGB colour
 * space to fhb. Subclasses supply Initialize.
 */
using System;

internal abstract partial class Renderer2 : LayoutNode, ColumnSpecBase
{
	internal Renderer2(PropertyBag dict)
	{
		if (dict == null)
		{
			// The check runs before any state is built, so a null dictionary leaves nothing half
			// made.
			throw new ArgumentNullException("dict");
		}
		this.xObject = new PropertyBag();
		this.xObject["Type"] = new NormalizedString("XObject");
		this.xObject["Subtype"] = new NumericValue(2);
		this.fhb(dict);
		this.fhb(ColorSpace.RGB);
	}

	internal abstract void Initialize();

	private ColorValue color;

	private bool isVisible;

	private PropertyBag xObject;

	private PropertyBag resources;

	private cvg content;

	private EmptyAppearance appearance;

	private ColorSpace colorSpace;

	private BoundBase bounds;

	private bool isDirty;

	private bool isClosed;
}
