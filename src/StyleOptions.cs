/// <summary>
/// Bordered shape with fill and stroke flags, a border width and a position that starts empty.
/// </summary>
internal sealed class StyleOptions : BorderedShape
{
	private bool isFilled;

	private bool isStroked;

	private float borderWidth;

	internal Rect position = Rect.Empty;

	public StyleOptions(PropertyBag properties)
		: base(properties)
	{
	}

	public StyleOptions()
	{
	}

	/// <summary>
	/// The brush that paints the shading under the transform: an axial (type 2) or radial (type 3)
	/// shading whose /Coords are mapped through it (radii scaled by its area factor), keeping the
	/// read dictionary (colour space, function, domain, extend) as the brush's own; a shading of
	/// another type, or without its coordinates, paints its background colour.
	/// </summary>
	internal override BrushBase BuildSegment(Matrix2D2 transform)
	{
		PropertyBag shading = new PropertyBag(GetDictionary());
		NumericValue type = PdfReader.Resolve(shading.Get("ShadingType")) as NumericValue;
		ValueList coords = PdfReader.Resolve(shading.Get("Coords")) as ValueList;
		int kind = type != null ? type.ToInt32() : 0;
		ColorValue background = GetBackground();
		if (coords == null || !(kind == 2 && coords.Count() >= 4 || kind == 3 && coords.Count() >= 6))
		{
			return new SolidColorBrush(background);
		}
		float[] values = new float[coords.Count()];
		for (int i = 0; i < values.Length; i++)
		{
			NumericValue number = PdfReader.Resolve(coords[i]) as NumericValue;
			values[i] = number != null ? number.ToSingle() : 0f;
		}
		int step = kind == 2 ? 2 : 3;
		FloatPoint start = Map(transform, values[0], values[1]);
		FloatPoint end = Map(transform, values[step], values[step + 1]);
		GradientShadingBase brush;
		if (kind == 2)
		{
			brush = new LinearGradientShading(start, end, background, background);
			shading["Coords"] = new ValueList(new float[] { start.GetX(), start.GetY(), end.GetX(), end.GetY() });
		}
		else
		{
			float scale = (float)System.Math.Sqrt(System.Math.Abs(transform.GetM11() * transform.GetM22() - transform.GetM12() * transform.GetM21()));
			brush = new TwoPointGradient(start, values[2] * scale, end, values[5] * scale, background, background);
			shading["Coords"] = new ValueList(new float[] { start.GetX(), start.GetY(), values[2] * scale, end.GetX(), end.GetY(), values[5] * scale });
		}
		// The colours given above only stand until the read dictionary, with its own function,
		// takes their place.
		brush.SetDictionary(shading);
		return brush;
	}

	private static FloatPoint Map(Matrix2D2 transform, float x, float y)
	{
		return new FloatPoint((float)(transform.GetM11() * x + transform.GetM21() * y + transform.GetOffsetX()), (float)(transform.GetM12() * x + transform.GetM22() * y + transform.GetOffsetY()));
	}
}
