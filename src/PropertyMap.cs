internal sealed partial class PropertyMap : PropertyBag
{
	/// <summary>
	/// Fills the bag with fixed name entries, the font's base name, an encoding code and value, a
	/// descriptor from DescriptorBuilder and an entry from CreateEntry.
	/// </summary>
	public PropertyMap(FontSource source, FontStyleFlags style, FontInfo info)
	{
		DescriptorBuilder builder = new DescriptorBuilder();
		this[StringLookup.Get(-1029353013)] = new NormalizedString(StringLookup.Get(-1029361692));
		this[StringLookup.Get(-1029433788)] = new NormalizedString(StringLookup.Get(-1029665487));
		this[StringLookup.Get(-1029433742)] = new NormalizedString(info.BaseName);
		// The encoding must be a SimpleEncoding here, because the result of the as-cast is used
		// without a null check.
		this[StringLookup.Get(-1029311096)] = new NumericValue((info.GetEncoding() as SimpleEncoding).GetCode());
		this[StringLookup.Get(-1029429709)] = info.GetEncoding().ToNodeValue();
		this[StringLookup.Get(-1029433710)] = builder.Build(source, style, info);
		this[StringLookup.Get(-1029665502)] = CreateEntry(source);
	}
}
