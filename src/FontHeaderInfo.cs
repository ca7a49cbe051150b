/// <summary>
/// Font header values: units per em, bounding box, macStyle and family name.
/// </summary>
internal struct FontHeaderInfo
{
	public ushort unitsPerEm;

	public ushort xMin;

	public ushort yMin;

	public ushort xMax;

	public ushort yMax;

	public ushort macStyle;

	public string familyName;
}
