/*
 * Builds a two-colour linear gradient shading and works out its start and end points. The points
 * come from explicit values, from a hatch style over a rectangle, or from an angle over a
 * rectangle. Every public constructor first runs the private one, which sets the colours and stops
 * and calls Initialize, and then passes the chosen points to SetCoordinates.
 */
using System;

#region LinearGradientShading class
internal sealed partial class LinearGradientShading : GradientShadingBase
{
	#region private variables
	private ColorValue[] colors;

	private TextRunCollection stops = null;

	private ShadingFunction function;

	private Rect bounds;

	private FloatPoint startPoint;

	private FloatPoint endPoint;
	#endregion private variables

	#region ctors

	public LinearGradientShading(FloatPoint start, FloatPoint end, ColorValue startColor, ColorValue endColor)
		: this(startColor, endColor)
	{
		startPoint = start;
		endPoint = end;
		SetCoordinates(startPoint, endPoint);
	}

	public LinearGradientShading(Rect rect, ColorValue startColor, ColorValue endColor, HatchStyle style)
		: this(startColor, endColor)
	{
		bounds = rect;
		// Each style picks two rectangle points, e.g. Horizontal runs from (left, top) to (right,
		// top).
		switch (style)
		{
			case HatchStyle.BackwardDiagonal:
				startPoint = new FloatPoint(rect.GetRight(), rect.GetTop());
				endPoint = new FloatPoint(rect.GetLeft(), rect.GetBottom());
				break;
			case HatchStyle.ForwardDiagonal:
				startPoint = new FloatPoint(rect.GetLeft(), rect.GetTop());
				endPoint = new FloatPoint(rect.GetRight(), rect.GetBottom());
				break;
			case HatchStyle.Horizontal:
				startPoint = new FloatPoint(rect.GetLeft(), rect.GetTop());
				endPoint = new FloatPoint(rect.GetRight(), rect.GetTop());
				break;
			case HatchStyle.Vertical:
				startPoint = new FloatPoint(rect.GetLeft(), rect.GetTop());
				endPoint = new FloatPoint(rect.GetLeft(), rect.GetBottom());
				break;
			default:
				{
					// Any other HatchStyle value throws ArgumentException with the style name
					// appended to the message.
					throw new ArgumentException(StringLookup.Get(-1029639349) + style.ToString(), StringLookup.Get(-1029639534));
				}
		}
		SetCoordinates(startPoint, endPoint);
	}

	public LinearGradientShading(Rect rect, ColorValue startColor, ColorValue endColor, float angle)
		: this(startColor, endColor)
	{
		bounds = rect;
		// The remainder keeps its sign, so 450 becomes 90 while -90 stays -90 and takes the
		// general branch.
		angle %= 360;
		if (angle == 0f)
		{
			startPoint = new FloatPoint(rect.GetLeft(), rect.GetTop());
			endPoint = new FloatPoint(rect.GetRight(), rect.GetTop());
		}
		else if (angle.Equals(90f))
		{
			startPoint = new FloatPoint(rect.GetLeft(), rect.GetTop());
			endPoint = new FloatPoint(rect.GetLeft(), rect.GetBottom());
		}
		else if (angle.Equals(180f))
		{
			// For 180 and 270 the points are swapped, so the gradient starts from the right edge
			// or the bottom.
			endPoint = new FloatPoint(rect.GetLeft(), rect.GetTop());
			startPoint = new FloatPoint(rect.GetRight(), rect.GetTop());
		}
		else if (angle.Equals(270f))
		{
			endPoint = new FloatPoint(rect.GetLeft(), rect.GetTop());
			startPoint = new FloatPoint(rect.GetLeft(), rect.GetBottom());
		}
		else
		{
			float x, y;
			FloatPoint direction, center;
			// In the general case, a direction from the rectangle centre at the given angle is
			// stretched until its projection reaches the corner from GetCornerPoint.
			double radians = angle * (Math.PI / 180);
			double tangent = Math.Tan(radians);
			x = bounds.GetLeft() + (bounds.GetRight() - bounds.GetLeft()) / 2;
			y = bounds.GetTop() + (bounds.GetBottom() - bounds.GetTop()) / 2;
			center = new FloatPoint(x, y);
			// x is half the width times cos(angle) and y is x times tan(angle); for 45 degrees on
			// a 100-wide rectangle, both come to about 35.36.
			x = bounds.GetWidth() / 2 * (float)Math.Cos(radians); y = (float)(tangent * x);
			x += center.GetX();
			y += center.GetY();
			float scale;
			FloatPoint corner;
			FloatPoint edgePoint = new FloatPoint(x, y);
			direction = Subtract(edgePoint, center);
			corner = GetCornerPoint(angle);
			// For a 100 by 100 rectangle at 45 degrees, with the corner at (100, 100), the
			// projection is 3536 / 2500 = 1.414, which gives end (100, 100) and start (0, 0).
			scale = DotProduct(Subtract(corner, center), direction) / DotProduct(direction, direction);
			endPoint = Add(center, Multiply(direction, scale));
			startPoint = Add(center, Multiply(direction, -scale));
		}
		// This constructor passes startPoint first, like the other two.
		SetCoordinates(startPoint, endPoint);
	}

	private LinearGradientShading(ColorValue startColor, ColorValue endColor)
		: base(new PropertyBag())
	{
		colors = new ColorValue[] { startColor, endColor };
		SetColorComponents(colors);
		stops = new TextRunCollection(2);
		// Two stops at offsets 0 and 1 carry the start and end colours.
		stops.SetOffsets(new float[] { 0f, 1f });
		stops.SetColors(colors);
		Initialize();
	}

	#endregion ctors
}
#endregion LinearGradientShading class
/// <summary>
/// The shading's dictionary entries and the vector helpers the constructors use.
/// </summary>
internal sealed partial class LinearGradientShading
{
	/// <summary>
	/// An axial shading (type 2) that extends past both ends.
	/// </summary>
	internal override void Initialize()
	{
		PropertyBag dict = GetDictionary();
		dict["ShadingType"] = new NumericValue(2);
		ValueList extend = new ValueList();
		extend.Add(new BlobValue(true));
		extend.Add(new BlobValue(true));
		dict["Extend"] = extend;
	}

	/// <summary>
	/// The axis of the shading: Coords [x0 y0 x1 y1].
	/// </summary>
	private void SetCoordinates(FloatPoint start, FloatPoint end)
	{
		GetDictionary()["Coords"] = new ValueList(new float[] { start.GetX(), start.GetY(), end.GetX(), end.GetY() });
	}

	/// <summary>
	/// The colours as the shading's function: an exponential interpolation (type 2, N 1) from the
	/// first colour (C0) to the last (C1), in the shading's colour space.
	/// </summary>
	private void SetColorComponents(ColorValue[] values)
	{
		PropertyBag function = new PropertyBag();
		function["FunctionType"] = new NumericValue(2);
		function["Domain"] = new ValueList(new float[] { 0f, 1f });
		function["C0"] = values[0].ToPdfArray(GetColorSpace());
		function["C1"] = values[values.Length - 1].ToPdfArray(GetColorSpace());
		function["N"] = new NumericValue(1);
		GetDictionary()["Function"] = function;
	}

	/// <summary>
	/// The corner of the bounds the gradient direction points to: right-bottom for 0..90 degrees,
	/// left-bottom for 90..180, left-top for 180..270, right-top for 270..360 (y grows downwards).
	/// </summary>
	private FloatPoint GetCornerPoint(float angle)
	{
		if (angle < 0f)
		{
			angle += 360f;
		}
		if (angle < 90f)
		{
			return new FloatPoint(bounds.GetRight(), bounds.GetBottom());
		}
		if (angle < 180f)
		{
			return new FloatPoint(bounds.GetLeft(), bounds.GetBottom());
		}
		if (angle < 270f)
		{
			return new FloatPoint(bounds.GetLeft(), bounds.GetTop());
		}
		return new FloatPoint(bounds.GetRight(), bounds.GetTop());
	}

	private static FloatPoint Add(FloatPoint a, FloatPoint b)
	{
		return new FloatPoint(a.GetX() + b.GetX(), a.GetY() + b.GetY());
	}

	private static FloatPoint Subtract(FloatPoint a, FloatPoint b)
	{
		return new FloatPoint(a.GetX() - b.GetX(), a.GetY() - b.GetY());
	}

	private static FloatPoint Multiply(FloatPoint a, float factor)
	{
		return new FloatPoint(a.GetX() * factor, a.GetY() * factor);
	}

	private static float DotProduct(FloatPoint a, FloatPoint b)
	{
		return a.GetX() * b.GetX() + a.GetY() * b.GetY();
	}
}
