/*
 * Stores one colour both as red, green, blue and alpha bytes and as cyan, magenta, yellow, black
 * and gray levels, plus a defined flag. Constructors fill one colour model and then call ApplyRgb
 * or ApplyCmyk with it, or spread a single clamped level over every channel. Each instance gets
 * its own two float-keyed caches, while one static cache is shared by all values. Equality goes
 * through IsSameAs, and NodeKey conversions carry only the alpha, red, green and blue bytes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

internal partial struct ColorValue
{
	private byte red;

	private float cyan;

	private byte green;

	private float magenta;

	private byte blue;

	private float yellow;

	private float black;

	private float gray;

	private byte alpha;

	private bool isDefined;

	private Dictionary<float, object> primaryCache;

	private Dictionary<float, object> secondaryCache;

	private static Dictionary<int, object> sharedCache;

	/// <summary>
	/// Any other object, null included, falls through to ValueType.Equals, which returns false when
	/// the type differs.
	/// </summary>
	public override bool Equals(object o)
	{
		if (!(o is ColorValue other))
		{
			return base.Equals(o);
		}
		return IsSameAs(other);
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

	public static implicit operator ColorValue(NodeKey key)
	{
		return new ColorValue(key);
	}

	public static implicit operator NodeKey(ColorValue color)
	{
		return NodeKey.FromArgb(color.GetAlpha(), color.GetRed(), color.GetGreen(), color.GetBlue());
	}

	public ColorValue(ColorValue source)
	{
		red = source.GetRed();
		cyan = source.GetCyan();
		green = source.GetGreen();
		magenta = source.GetMagenta();
		blue = source.GetBlue();
		yellow = source.GetYellow();
		black = source.GetBlack();
		gray = source.GetGray();
		alpha = source.alpha;
		// The defined flag is worked out again from alpha instead of being copied, and the copy
		// gets new empty caches rather than the source's.
		isDefined = alpha != 0;
		primaryCache = new Dictionary<float, object>();
		secondaryCache = new Dictionary<float, object>();
	}

	public ColorValue(NodeKey key)
		: this(key.GetA(), key.GetR(), key.GetG(), key.GetB())
	{
		// A key equal to NodeKey.Empty, by Equals or by AreSame, is marked undefined whatever its
		// alpha, and the caches made by the chained constructor are replaced.
		if (key.Equals(NodeKey.Empty))
		{
			isDefined = false;
		}
		else if (AreSame(key, NodeKey.Empty))
		{
			isDefined = false;
		}
		primaryCache = new Dictionary<float, object>();
		secondaryCache = new Dictionary<float, object>();
	}

	public ColorValue(float level)
	{
		// The level is clamped to 0..1, so 0.5 gives red, green and blue of 127, because the byte
		// cast drops the .5 of 127.5.
		if (level < 0f)
		{
			level = 0f;
		}
		if (level > 1f)
		{
			level = 1f;
		}
		red = (byte)(level * 255f);
		green = (byte)(level * 255f);
		blue = (byte)(level * 255f);
		cyan = level;
		magenta = level;
		yellow = level;
		black = level;
		gray = level;
		alpha = 255;
		isDefined = true;
		primaryCache = new Dictionary<float, object>();
		secondaryCache = new Dictionary<float, object>();
	}

	internal ColorValue(byte alphaByte, byte redByte, byte greenByte, byte blueByte)
	{
		black = 0f;
		cyan = 0f;
		magenta = 0f;
		yellow = 0f;
		gray = 0f;
		red = redByte;
		green = greenByte;
		blue = blueByte;
		alpha = alphaByte;
		isDefined = alpha != 0;
		primaryCache = new Dictionary<float, object>();
		secondaryCache = new Dictionary<float, object>();
		ApplyRgb(redByte, greenByte, blueByte);
	}

	public ColorValue(float cyanValue, float magentaValue, float yellowValue, float blackValue)
	{
		red = 0;
		cyan = cyanValue;
		green = 0;
		magenta = magentaValue;
		blue = 0;
		yellow = yellowValue;
		black = blackValue;
		gray = 0f;
		alpha = 255;
		isDefined = true;
		primaryCache = new Dictionary<float, object>();
		secondaryCache = new Dictionary<float, object>();
		ApplyCmyk(cyanValue, magentaValue, yellowValue, blackValue);
	}

	public static bool operator ==(ColorValue left, ColorValue right)
	{
		return left.IsSameAs(right);
	}

	public static bool operator !=(ColorValue left, ColorValue right)
	{
		return !(left == right);
	}

	static ColorValue()
	{
		sharedCache = new Dictionary<int, object>();
	}

	/// <summary>
	/// An opaque colour from red, green and blue bytes.
	/// </summary>
	internal ColorValue(byte redByte, byte greenByte, byte blueByte)
		: this(255, redByte, greenByte, blueByte)
	{
	}

	/// <summary>
	/// The empty colour (all bytes 0, not defined): the value behind PdfColor.Empty and the
	/// starting fill and stroke colour.
	/// </summary>
	internal static ColorValue CreateEmpty()
	{
		return new ColorValue(0, 0, 0, 0);
	}

	/// <summary>
	/// Derives the CMYK levels (black from the darkest channel, e.g. pure red gives 0, 1, 1, 0) and
	/// the gray level (weighted 0.3, 0.59, 0.11) from red, green and blue.
	/// </summary>
	private void ApplyRgb(byte redByte, byte greenByte, byte blueByte)
	{
		float r = redByte / 255f;
		float g = greenByte / 255f;
		float b = blueByte / 255f;
		black = 1f - Math.Max(r, Math.Max(g, b));
		if (black < 1f)
		{
			cyan = (1f - r - black) / (1f - black);
			magenta = (1f - g - black) / (1f - black);
			yellow = (1f - b - black) / (1f - black);
		}
		else
		{
			cyan = 0f;
			magenta = 0f;
			yellow = 0f;
		}
		gray = 0.3f * r + 0.59f * g + 0.11f * b;
	}

	/// <summary>
	/// Derives red, green and blue ((1 - c)(1 - k), ...) and the gray level from CMYK levels.
	/// </summary>
	private void ApplyCmyk(float cyanValue, float magentaValue, float yellowValue, float blackValue)
	{
		red = (byte)(255f * (1f - Math.Min(1f, cyanValue)) * (1f - Math.Min(1f, blackValue)));
		green = (byte)(255f * (1f - Math.Min(1f, magentaValue)) * (1f - Math.Min(1f, blackValue)));
		blue = (byte)(255f * (1f - Math.Min(1f, yellowValue)) * (1f - Math.Min(1f, blackValue)));
		gray = (0.3f * red + 0.59f * green + 0.11f * blue) / 255f;
	}

	/// <summary>
	/// Same defined flag, alpha, red, green and blue bytes and CMYK and gray levels.
	/// </summary>
	internal bool IsSameAs(ColorValue other)
	{
		return isDefined == other.isDefined && alpha == other.alpha && red == other.red && green == other.green && blue == other.blue
			&& cyan == other.cyan && magenta == other.magenta && yellow == other.yellow && black == other.black && gray == other.gray;
	}

	/// <summary>
	/// Whether this is the empty colour (never defined, or made with alpha 0).
	/// </summary>
	internal bool IsEmpty()
	{
		return !isDefined;
	}

	internal byte GetRed()
	{
		return red;
	}

	internal byte GetGreen()
	{
		return green;
	}

	internal byte GetBlue()
	{
		return blue;
	}

	internal byte GetAlpha()
	{
		return alpha;
	}

	internal float GetGray()
	{
		return gray;
	}

	internal float GetCyan()
	{
		return cyan;
	}

	internal float GetMagenta()
	{
		return magenta;
	}

	internal float GetYellow()
	{
		return yellow;
	}

	internal float GetBlack()
	{
		return black;
	}

	/// <summary>
	/// Sets red; the CMYK and gray levels follow from the new red, green and blue.
	/// </summary>
	internal void SetRed(byte value)
	{
		red = value;
		SetRgb();
	}

	internal void SetGreen(byte value)
	{
		green = value;
		SetRgb();
	}

	internal void SetBlue(byte value)
	{
		blue = value;
		SetRgb();
	}

	/// <summary>
	/// Sets the gray level (clamped to 0..1); red, green and blue become that level and the CMYK
	/// levels follow from them.
	/// </summary>
	internal void SetGray(float value)
	{
		value = Math.Max(0f, Math.Min(1f, value));
		red = green = blue = (byte)(value * 255f);
		SetRgb();
		gray = value;
	}

	/// <summary>
	/// Sets cyan; red, green, blue and gray follow from the new CMYK levels.
	/// </summary>
	internal void SetCyan(float value)
	{
		cyan = value;
		SetCmyk();
	}

	internal void SetMagenta(float value)
	{
		magenta = value;
		SetCmyk();
	}

	internal void SetYellow(float value)
	{
		yellow = value;
		SetCmyk();
	}

	internal void SetBlack(float value)
	{
		black = value;
		SetCmyk();
	}

	private void SetRgb()
	{
		MarkDefined();
		ApplyRgb(red, green, blue);
	}

	private void SetCmyk()
	{
		MarkDefined();
		ApplyCmyk(cyan, magenta, yellow, black);
	}

	/// <summary>
	/// A colour given a component is no longer empty; an empty one becomes opaque.
	/// </summary>
	private void MarkDefined()
	{
		if (!isDefined)
		{
			isDefined = true;
			alpha = 255;
		}
	}

	/// <summary>
	/// The components of this colour in a colour space, as PDF numbers: red, green and blue
	/// (0..1), cyan, magenta, yellow and black, or the gray level.
	/// </summary>
	internal ValueList ToPdfArray(ColorSpace colorSpace)
	{
		return new ValueList(GetComponents(colorSpace));
	}

	/// <summary>
	/// The RGB components of this colour as a PDF array (red, green and blue, 0..1), as a colour
	/// entry such as /C or /IC stores them.
	/// </summary>
	internal ValueList ToPdfArray()
	{
		return ToPdfArray(ColorSpace.RGB);
	}

	/// <summary>
	/// The PDF operator that sets this colour in a colour space: "r g b rg", "c m y k k" or
	/// "g g" for filling, and RG, K or G for stroking.
	/// </summary>
	internal string GetColorOperator(ColorSpace colorSpace, bool stroke)
	{
		StringBuilder builder = new StringBuilder();
		foreach (float component in GetComponents(colorSpace))
		{
			builder.Append(component.ToString("0.####", CultureInfo.InvariantCulture));
			builder.Append(' ');
		}
		string op = colorSpace == ColorSpace.CMYK ? "k" : (colorSpace == ColorSpace.GrayScale ? "g" : "rg");
		builder.Append(stroke ? op.ToUpperInvariant() : op);
		return builder.ToString();
	}

	private float[] GetComponents(ColorSpace colorSpace)
	{
		switch (colorSpace)
		{
			case ColorSpace.CMYK:
				return new float[] { cyan, magenta, yellow, black };
			case ColorSpace.GrayScale:
				return new float[] { gray };
			default:
				return new float[] { red / 255f, green / 255f, blue / 255f };
		}
	}

	/// <summary>
	/// Whether two keys carry the same alpha, red, green and blue bytes.
	/// </summary>
	private static bool AreSame(NodeKey left, NodeKey right)
	{
		return left.GetA() == right.GetA() && left.GetR() == right.GetR() && left.GetG() == right.GetG() && left.GetB() == right.GetB();
	}

	/// <summary>
	/// This colour as a PDF value: its RGB components as an array, as ToPdfArray gives them.
	/// </summary>
	internal ValueList ToPdfValue()
	{
		return ToPdfArray();
	}

	internal byte GetR()
	{
		return GetRed();
	}

	internal byte GetG()
	{
		return GetGreen();
	}

	internal byte GetB()
	{
		return GetBlue();
	}
}
