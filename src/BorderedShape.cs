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
      // Both lists are looked up by key in GetEntries(). A missing key, or a value that is not a
      // ValueList, leaves the field null because of the as-cast.
      var colorProperties = bag.GetEntries();
      NormalizedString colorKey = new NormalizedString(StringLookup.sfz(-1029639621));
      colorValues = colorProperties.ContainsKey(colorKey) ? colorProperties[colorKey] as ValueList : null;
      var interiorProperties = bag.GetEntries();
      NormalizedString interiorKey = new NormalizedString(StringLookup.sfz(-1029639668));
      interiorValues = interiorProperties.ContainsKey(interiorKey) ? interiorProperties[interiorKey] as ValueList : null;
      // The border effect is built by PdfFunctionBase.Create from what ReadFunction reads out of the same bag.
      borderEffect = PdfFunctionBase.Create(ReadFunction(bag));
      // nodeKey comes from ReadBackground applied to the same bag.
      nodeKey = ReadBackground(bag);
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
   private static NodeValue ReadFunction(PropertyBag bag)
   {
      return bag.Get("Function");
   }

   /// <summary>
   /// The /Background colour: its components read through the shading's colour space.
   /// </summary>
   private NodeKey ReadBackground(PropertyBag bag)
   {
      ValueList background = PdfReader.Resolve(bag.Get("Background")) as ValueList;
      if (background == null)
      {
         return NodeKey.Empty;
      }
      string[] components = new string[background.Count()];
      for (int i = 0; i < components.Length; i++)
      {
         NumericValue number = PdfReader.Resolve(background[i]) as NumericValue;
         components[i] = (number != null ? number.ToSingle() : 0f).ToString(System.Globalization.CultureInfo.InvariantCulture);
      }
      return GetLoader().Load(components);
   }
}
