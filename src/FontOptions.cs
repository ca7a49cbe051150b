/*
 * How a TrueType font is to be built: its size and style, whether it is a standard font, written
 * vertically, a simple (single-byte) font, embedded, embedded whole or as a subset, compact, the
 * name of its encoding, and whether it was already embedded elsewhere. Archive and print
 * conformance may switch embedding on after the options are made.
 */
internal sealed class FontOptions
{
	private readonly float size;

	private readonly FontStyleFlags style;

	private readonly string encodingName;

	private readonly bool isStandard;

	private readonly bool isVertical;

	private readonly bool isSimple;

	private bool embed;

	private readonly bool subset;

	private readonly bool compact;

	/// <summary>
	/// Set when the font's program is already embedded in the document.
	/// </summary>
	internal bool alreadyEmbedded;

	internal FontOptions(float size, FontStyleFlags style, bool isStandard, bool isVertical, bool isSimple, bool embed, bool subset, bool compact, string encodingName)
	{
		this.size = size;
		this.style = style;
		this.isStandard = isStandard;
		this.isVertical = isVertical;
		this.isSimple = isSimple;
		this.embed = embed;
		this.subset = subset;
		this.compact = compact;
		this.encodingName = encodingName ?? string.Empty;
	}

	internal float GetSize()
	{
		return size;
	}

	/// <summary>
	/// Switches embedding on or off; conformance that requires embedded fonts sets it.
	/// </summary>
	internal void SetEmbedded(bool value)
	{
		embed = value;
	}

	internal bool IsStandard()
	{
		return isStandard;
	}

	internal bool yea()
	{
		return isVertical;
	}

	internal bool IsSimple()
	{
		return isSimple;
	}

	internal bool IsEmbedded()
	{
		return embed;
	}

	/// <summary>
	/// True when the font is embedded whole rather than as a subset.
	/// </summary>
	internal bool IsEmbeddedWhole()
	{
		return !subset;
	}

	internal bool IsCompact()
	{
		return compact;
	}

	internal bool IsSubset()
	{
		return subset;
	}

	internal FontStyleFlags GetStyle()
	{
		return style;
	}

	internal string GetEncodingName()
	{
		return encodingName;
	}
}
