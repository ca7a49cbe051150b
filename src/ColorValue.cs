/*
 * Stores one colour both as red, green, blue and alpha bytes and as cyan, magenta, yellow, black
 * and gray levels, plus a defined flag. Constructors fill one colour model and then call ApplyRgb
 * or ApplyCmyk with it, or spread a single clamped level over every channel. Each instance gets
 * its own two float-keyed caches, while one static cache is shared by all values. Equality goes
 * through IsSameAs, and NodeKey conversions carry only the alpha, red, green and blue bytes.
 */
using System;
using System.Collections.Generic;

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
		return ((ValueType)this).GetHashCode();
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
}
