internal abstract partial class BorderedShape : SegmentFactory
{
   private ValueList colorValues;

   private ValueList interiorValues;

   private PdfFunctionBase borderEffect = default(PdfFunctionBase);

   private ValueList dashValues;

   private NodeKey nodeKey;

   public BorderedShape(PropertyBag bag)
      : base(bag)
   {
      // Both lists are looked up by key in akos(). A missing key, or a value that is not a
      // ValueList, leaves the field null because of the as-cast.
      var colorProperties = bag.akos();
      NormalizedString colorKey = new NormalizedString(StringLookup.sfz(-1029639621));
      colorValues = colorProperties.ContainsKey(colorKey) ? colorProperties[colorKey] as ValueList : null;
      var interiorProperties = bag.akos();
      NormalizedString interiorKey = new NormalizedString(StringLookup.sfz(-1029639668));
      interiorValues = interiorProperties.ContainsKey(interiorKey) ? interiorProperties[interiorKey] as ValueList : null;
      // The border effect is built by PdfFunctionBase.ykb from what mjx reads out of the same bag.
      borderEffect = PdfFunctionBase.ykb(mjx(bag));
      // nodeKey comes from akto applied to the same bag.
      nodeKey = akto(bag);
   }

   /// <summary>
   /// A shading without a dictionary of its own: an empty one (DeviceRGB, no function, no
   /// background).
   /// </summary>
   protected BorderedShape()
      : this(new PropertyBag())
   {
   }

   /// <summary>
   /// The colour the shading paints outside its geometry (/Background) in its colour space;
   /// empty when there is none.
   /// </summary>
   internal NodeKey GetBackground()
   {
      return nodeKey;
   }

   /// <summary>
   /// The shading's /Function entry (a dictionary, a stream or a reference to one).
   /// </summary>
   private static NodeValue mjx(PropertyBag bag)
   {
      return bag.lwx("Function");
   }

   /// <summary>
   /// The /Background colour: its components read through the shading's colour space.
   /// </summary>
   private NodeKey akto(PropertyBag bag)
   {
      ValueList background = PdfReader.ucc(bag.lwx("Background")) as ValueList;
      if (background == null)
      {
         return NodeKey.Empty;
      }
      string[] components = new string[background.Count()];
      for (int i = 0; i < components.Length; i++)
      {
         NumericValue number = PdfReader.ucc(background[i]) as NumericValue;
         components[i] = (number != null ? number.amic() : 0f).ToString(System.Globalization.CultureInfo.InvariantCulture);
      }
      return GetLoader().Load(components);
   }
}
