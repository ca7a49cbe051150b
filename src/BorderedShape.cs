internal abstract partial class BorderedShape : SegmentFactory
{
   private ValueList colorValues;

   private ValueList interiorValues;

   private cxa borderEffect = default(cxa);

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
      // The border effect is built by cxa.ykb from what mjx reads out of the same bag.
      borderEffect = cxa.ykb(mjx(bag));
      // nodeKey comes from akto applied to the same bag.
      nodeKey = akto(bag);
   }
}
