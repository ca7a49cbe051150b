using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using SkiaSharp;

internal sealed partial class TwoPointGradient : GradientShadingBase
{
  /// <summary>
  /// The start point and extent describe one end of the gradient, and the end point and extent
  /// describe the other; both extents default to 0.
  /// </summary>
  private FloatPoint startPoint;
  private float startExtent = 0.0f;
  private FloatPoint endPoint;
  private float endExtent = 0.0f;
  private ColorValue[] colors;
  private TextRunCollection colorBlend;
  private GradientFunction function = null;
  private Rect bounds;

  /// <summary>
  /// Chains to the private constructor first, so the colour array and blend exist before geometry
  /// is applied. Zero extents pass the checks; only negative ones throw.
  /// </summary>
  public TwoPointGradient(FloatPoint startPoint, float startExtent, FloatPoint endPoint, float endExtent, ColorValue startColor, ColorValue endColor)
    : this(startColor, endColor)
  {
    if ((double) startExtent < 0.0)
      throw new ArgumentOutOfRangeException("Angle", "If angle is specified it must be bigger than 0.");
    if ((double) endExtent < 0.0)
      throw new ArgumentOutOfRangeException("AngleExtent", "If angle is specified it must be bigger than 0.");
    this.endPoint = endPoint;
    this.startPoint = startPoint;
    this.startExtent = startExtent;
    this.endExtent = endExtent;
    // Runs last, after all four geometry fields are assigned and the two-stop blend is already
    // built.
    this.SetupGradient(this.startPoint, this.endPoint, this.startExtent, this.endExtent);
  }

  /// <summary>
  /// Builds the colour state shared by all gradients of this type: two colours and a blend with
  /// exactly two stops.
  /// </summary>
  private TwoPointGradient(ColorValue startColor, ColorValue endColor)
    : base(new PropertyBag())
  {
    this.colors = new ColorValue[2]{ startColor, endColor };
    this.InitializeColors(this.colors);
    this.colorBlend = new TextRunCollection(2);
    // The stop at 0 takes the start colour and the stop at 1 takes the end colour; both arrays
    // have length 2 to match the collection size.
    this.colorBlend.SetPositions(new float[2]{ 0.0f, 1f });
    this.colorBlend.SetColors(this.colors);
    // Called only after colours and blend are set, so initialization sees a complete colour setup.
    this.Initialize();
  }
  /// <summary>
  /// A radial shading (type 3) that extends past both circles.
  /// </summary>
  internal override void Initialize()
  {
    PropertyBag dict = this.GetDictionary();
    dict["ShadingType"] = new NumericValue(3);
    ValueList extend = new ValueList();
    extend.Add(new BlobValue(true));
    extend.Add(new BlobValue(true));
    dict["Extend"] = extend;
  }

  /// <summary>
  /// The two circles of the shading: Coords [x0 y0 r0 x1 y1 r1].
  /// </summary>
  private void SetupGradient(FloatPoint start, FloatPoint end, float startRadius, float endRadius)
  {
    this.GetDictionary()["Coords"] = new ValueList(new float[] { start.GetX(), start.GetY(), startRadius, end.GetX(), end.GetY(), endRadius });
  }

  /// <summary>
  /// The colours as the shading's function: an exponential interpolation (type 2, N 1) from the
  /// first colour (C0) to the last (C1), in the shading's colour space.
  /// </summary>
  private void InitializeColors(ColorValue[] values)
  {
    PropertyBag function = new PropertyBag();
    function["FunctionType"] = new NumericValue(2);
    function["Domain"] = new ValueList(new float[] { 0f, 1f });
    function["C0"] = values[0].ToPdfArray(this.GetColorSpace());
    function["C1"] = values[values.Length - 1].ToPdfArray(this.GetColorSpace());
    function["N"] = new NumericValue(1);
    this.GetDictionary()["Function"] = function;
  }
}
