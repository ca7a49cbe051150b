/*
 * Holds a width, an RGB colour that defaults to 0,0,0, and a name. ToString renders '/' with
 * GetFontName(), then the width, a looked-up token and the colour, separated by spaces.
 */
using System.Globalization;
using System.Text;

internal sealed partial class DefaultAppearance
{
	float width;
	ColorValue color = new ColorValue(0, 0, 0);
	string name = string.Empty;

	public DefaultAppearance()
	{
	}

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append('/');
		builder.Append(GetFontName());
		builder.Append(' ');
		// Invariant culture keeps the decimal point a dot, so 1.5 prints as 1.5 under every
		// locale.
		builder.Append(width.ToString(CultureInfo.InvariantCulture));
		builder.Append(' ');
		builder.Append(StringLookup.sfz(-1029328713));
		builder.Append(' ');
		builder.Append(color.GetColorOperator(ColorSpace.RGB, false));
		string result = builder.ToString();
		return result;
	}

	/// <summary>
	/// The name written after the '/'.
	/// </summary>
	private string GetFontName()
	{
		return name;
	}

	/// <summary>
	/// Sets the font resource name written after the '/'.
	/// </summary>
	internal void Append(string fontName)
	{
		name = fontName;
	}

	/// <summary>
	/// Sets the font size.
	/// </summary>
	internal void Append(float size)
	{
		width = size;
	}

	/// <summary>
	/// Sets the text colour.
	/// </summary>
	internal void Append(ColorValue textColor)
	{
		color = textColor;
	}
}
