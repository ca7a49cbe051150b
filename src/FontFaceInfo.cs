/// <summary>
/// Text style value holding size, weight, bold, italic and underline state, font names, scale,
/// offsets, metrics and sizes.
/// </summary>
internal struct FontFaceInfo
{
	public int size;

	public bool isBold;

	public bool isItalic;

	public IntEdgeRect fontRef;

	public bool isUnderline;

	public float spacing;

	public string fontName;

	public string fontFamily;

	public float scaleX;

	public float scaleY;

	public float offsetX;

	public float offsetY;

	public float ascent;

	public float descent;

	public float leading;

	/// <summary>
	/// Copying the struct copies only this array reference, so every copy shares the same dash
	/// array.
	/// </summary>
	public float[] dashPattern;

	public int weight;

	public float widthValue;

	public float heightValue;
}
