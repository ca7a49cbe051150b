/*
 * Holds a stroke-and-fill colour together with line settings (dash pattern and phase, cap, join,
 * miter limit, width) and derives its ColorValue from whichever source the caller passes: a
 * ColorValue, a NodeKey, a BrushBase, or an ColorSpaceValueBase object whose concrete type picks the conversion.
 * Constructors that take a size first chain to the matching one-argument constructor and then pass
 * the size to mia, so the colour is always in place before that call.
 */
using System;

internal sealed partial class ColorFill : IDuplicable
{
   /// <summary>
   /// Starts from ColorValue.CreateEmpty(). The FadeLayer and AlphaColor branches of the ColorSpaceValueBase constructor only call
   /// SetGray and SetGreen, so they adjust this default instead of building a new value.
   /// </summary>
   private ColorValue color = ColorValue.CreateEmpty();

   private float dashPhase = 0.0f;

   /// <summary>
   /// An empty array rather than null, so the dash pattern is never null after construction.
   /// </summary>
   private float[] dashPattern = new float[0];

   private object lineCap;

   private object glyphs;

   private LineJoinStyle lineJoin;

   /// <summary>
   /// The miter limit starts at 1 on every constructor path, because none of them assigns it.
   /// </summary>
   private float miterLimit = 1f;

   private BrushBase node;

   private float width;

   private ColorSpace colorSpace;

   private ColorSpaceValueBase source;

   private bool isAutomatic = default;

   private float[] components;

   private object startGlyphs;

   internal bool isVisible = default;

   private object endGlyphs;

   /// <summary>
   /// Leaves every field at its initializer value.
   /// </summary>
   private ColorFill()
   {
   }

   public ColorFill(ColorValue value)
   {
      mhz(value);
   }

   public ColorFill(NodeKey key)
      : this(new ColorValue(key))
   {
   }

   public ColorFill(ColorValue value, float size)
      : this(value)
   {
      mia(size);
   }

   public ColorFill(NodeKey key, float size)
      : this(key)
   {
      mia(size);
   }

   public ColorFill(BrushBase layoutNode)
   {
      // A null node fails here, before mia is called.
      if (layoutNode == null)
      {
         throw new System.ArgumentNullException(StringLookup.sfz(-1029639742));
      }

      mia(layoutNode);
   }

   public ColorFill(BrushBase layoutNode, float size)
      : this(layoutNode)
   {
      mia(size);
   }

   internal ColorFill(ColorValue value, bool automatic)
      : this(value)
   {
      // The flag is set only after the chained constructor has set the colour.
      isAutomatic = automatic;
   }

   public ColorFill(ColorSpaceValueBase sourceColor)
   {
      DeviceRgbColor rgbSource = default(DeviceRgbColor);
      DeviceGrayColor graySource = default(DeviceGrayColor);
      sourceColor.GetColorSpace();
      // The caller's ColorSpaceValueBase is kept in source, and the branches below only read from it.
      source = sourceColor;
      sourceColor.GetColorSpace();
      source = sourceColor;
      // The type tests run in order and the first match wins. An ColorSpaceValueBase of none of these types leaves
      // color at its CreateEmpty() default.
      if (sourceColor is DeviceRgbColor == true)
      {
         DeviceRgbColor rgbColor = sourceColor as DeviceRgbColor;
         rgbSource = rgbColor;
         // Each component is cast to byte, so it must already lie in 0–255 to keep its meaning.
         color = new ColorValue((byte)rgbSource.GetRed(), (byte)rgbSource.GetGreen(), (byte)rgbSource.GetBlue());
      }
      else if (sourceColor is DeviceGrayColor == true)
      {
         DeviceGrayColor grayColor = sourceColor as DeviceGrayColor;
         graySource = grayColor;
         // The constructor gets the value after truncation through byte, and SetGray then gets the
         // same value without that cast. For a gray value of 0.5 that gives 0 and 0.5.
         color = new ColorValue((byte)graySource.GetGrayLevel());
         color.SetGray(System.Convert.ToSingle(graySource.GetGrayLevel()));
      }
      else if (sourceColor is ThreeComponentColor == true)
      {
         ThreeComponentColor tripleColor = sourceColor as ThreeComponentColor;
         color = new ColorValue((byte)tripleColor.GetRed(), (byte)tripleColor.GetGreen(), (byte)tripleColor.GetBlue());
      }
      else if (sourceColor is WeightedSource == true)
      {
         WeightedSource weighted = sourceColor as WeightedSource;
         // The type of GetColorSpace().GetComponentSpace() decides how many entries of GetComponents() are read: one for CieGrayColorSpace, three
         // for XyzColorSpace and afd, a count that depends on the name for RgbConverter, and three
         // otherwise.
         if (weighted.GetColorSpace().GetComponentSpace() is CieGrayColorSpace == true)
         {
            color = new ColorValue((byte)weighted.GetComponents()[0]);
            color.SetGray(System.Convert.ToSingle(weighted.GetComponents()[0]));
         }
         else if (weighted.GetColorSpace().GetComponentSpace() is XyzColorSpace == true)
         {
            color = new ColorValue((byte)weighted.GetComponents()[0], (byte)weighted.GetComponents()[1], (byte)weighted.GetComponents()[2]);
         }
         else if (weighted.GetColorSpace().GetComponentSpace() is afd == true)
         {
            color = new ColorValue((byte)weighted.GetComponents()[0], (byte)weighted.GetComponents()[1], (byte)weighted.GetComponents()[2]);
         }
         else if (weighted.GetColorSpace().GetComponentSpace() is RgbConverter == true)
         {
            // The converter's name is compared with three looked-up names. If none matches, color
            // keeps its default.
            string colorSpaceName = ((RgbConverter)weighted.GetColorSpace().GetComponentSpace()).kgb().ToString();
            if (colorSpaceName == StringLookup.sfz(-1029361942))
            {
               color = new ColorValue((byte)weighted.GetComponents()[0], (byte)weighted.GetComponents()[1], (byte)weighted.GetComponents()[2]);
            }
            else if (colorSpaceName == StringLookup.sfz(-1029230211))
            {
               color = new ColorValue((byte)weighted.GetComponents()[0]);
               color.SetGray(System.Convert.ToSingle(weighted.GetComponents()[0]));
            }
            else if (colorSpaceName == StringLookup.sfz(-1029362156))
            {
               // These four components are passed as floats without the byte cast that the other
               // branches apply.
               color = new ColorValue((float)weighted.GetComponents()[0], (float)weighted.GetComponents()[1], (float)weighted.GetComponents()[2], (float)weighted.GetComponents()[3]);
            }
         }
         else
         {
            // This fallback reads three entries, so GetComponents() must hold at least three values or
            // indexing throws.
            color = new ColorValue((byte)weighted.GetComponents()[0], (byte)weighted.GetComponents()[1], (byte)weighted.GetComponents()[2]);
         }
      }
      else if (sourceColor is FadeLayer == true)
      {
         FadeLayer fade = sourceColor as FadeLayer;
         color.SetGray((float)fade.GetOpacity());
      }
      else if (sourceColor is AlphaColor == true)
      {
         AlphaColor alphaColor = sourceColor as AlphaColor;
         // GetAlpha() is cast to byte before it reaches SetGreen, unlike the FadeLayer branch.
         color.SetGreen((byte)alphaColor.GetAlpha());
      }
   }

   /// <summary>
   /// Sets the colour.
   /// </summary>
   internal void mhz(ColorValue value)
   {
      color = value;
   }

   /// <summary>
   /// Sets the line width.
   /// </summary>
   internal void mia(float size)
   {
      width = size;
   }

   /// <summary>
   /// Sets the layout node the fill belongs to.
   /// </summary>
   internal void mia(BrushBase layoutNode)
   {
      node = layoutNode;
   }

   /// <summary>
   /// Copies every setting; the dash pattern and components arrays are copied too, so changing
   /// them on the copy leaves this fill unchanged.
   /// </summary>
   public object Clone()
   {
      ColorFill copy = (ColorFill)MemberwiseClone();
      copy.dashPattern = (float[])dashPattern.Clone();
      copy.components = components == null ? null : (float[])components.Clone();
      return copy;
   }

   /// <summary>
   /// The stroke colour.
   /// </summary>
   internal ColorValue GetColor()
   {
      return color;
   }

   /// <summary>
   /// The line width.
   /// </summary>
   internal float GetWidth()
   {
      return width;
   }
}
