/*
 * Abstract base for a form drawing object. The constructor rejects a null dictionary, builds a
 * fresh XObject dictionary with Subtype 2, then hands the given dictionary and the RGB colour
 * space to SetDictionary and SetColorSpace. Subclasses supply Initialize.
 */
using System;

internal abstract partial class GradientShadingBase : BrushBase, ColumnSpecBase
{
	internal GradientShadingBase(PropertyBag dict)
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
		this.SetDictionary(dict);
		this.SetColorSpace(ColorSpace.RGB);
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

	/// <summary>
	/// Takes the dictionary the drawing object describes itself in (a shading dictionary for the
	/// gradients).
	/// </summary>
	internal void SetDictionary(PropertyBag dict)
	{
		this.resources = dict;
		this.isDirty = true;
	}

	/// <summary>
	/// Sets the colour space the colours are given in, and names it in the dictionary.
	/// </summary>
	internal void SetColorSpace(ColorSpace colorSpace)
	{
		this.colorSpace = colorSpace;
		this.resources["ColorSpace"] = new NormalizedString(new RgbConverter(colorSpace).kgb());
		this.isDirty = true;
	}

	/// <summary>The dictionary the object describes itself in.</summary>
	internal PropertyBag GetDictionary()
	{
		return this.resources;
	}

	/// <summary>The colour space the colours are given in.</summary>
	internal ColorSpace GetColorSpace()
	{
		return this.colorSpace;
	}

	/// <summary>
	/// Whether the object changes the fill its parent set: false only under the very same object.
	/// </summary>
	internal override bool Layout(BrushBase parent, object area, ContentGraphics.LayoutFactory factory, bool measureOnly, ColorSpace colorSpace)
	{
		return !object.ReferenceEquals(parent, this) || this.isDirty;
	}

	internal override bool LayoutWithFlags(BrushBase parent, object area, ContentGraphics.LayoutFactory factory, bool measureOnly, ColorSpace colorSpace, bool allowBreak, bool keepTogether, bool isLast)
	{
		return Layout(parent, area, factory, measureOnly, colorSpace);
	}

	internal override bool LayoutWithBreak(BrushBase parent, object area, ContentGraphics.LayoutFactory factory, bool measureOnly, ColorSpace colorSpace, bool allowBreak)
	{
		return Layout(parent, area, factory, measureOnly, colorSpace);
	}

	internal override bool LayoutWithOptions(BrushBase parent, object area, ContentGraphics.LayoutFactory factory, bool measureOnly, ColorSpace colorSpace, bool allowBreak, bool keepTogether)
	{
		return Layout(parent, area, factory, measureOnly, colorSpace);
	}

	/// <summary>
	/// The dictionary is complete once the object is set up; placing it marks it written.
	/// </summary>
	internal override void Arrange(object area)
	{
		this.isDirty = false;
	}

	/// <summary>
	/// A copy with its own dictionary (the entries are shared).
	/// </summary>
	public override BrushBase Clone()
	{
		GradientShadingBase copy = (GradientShadingBase)MemberwiseClone();
		copy.resources = new PropertyBag();
		foreach (NormalizedString key in this.resources.GetKeys())
		{
			copy.resources[key] = this.resources[key];
		}
		return copy;
	}
}
