/*
 * DeviceColorLoader: the device colour spaces (gray, RGB, CMYK) as a loader of colours: a colour
 * from image sample bytes, from the operands of a colour operator, or as a solid brush. A shading
 * (SegmentFactory) reads its colours through one. CMYK is brought to RGB by the plain complement
 * formula.
 */
using System.Globalization;

/// <summary>
/// A device colour space with one (gray), three (RGB) or four (CMYK) components.
/// </summary>
internal sealed class DeviceColorLoader : ResourceLoader
{
	private readonly int components;

	internal DeviceColorLoader(int components)
	{
		this.components = components;
	}

	/// <summary>
	/// The colour of one sample: the first bytes of the data, one per component (0-255).
	/// </summary>
	internal override NodeKey Load(byte[] data, int length)
	{
		float[] values = new float[components];
		for (int i = 0; i < components && i < length && i < data.Length; i++)
		{
			values[i] = data[i] / 255f;
		}
		return ToColor(values);
	}

	/// <summary>
	/// The colour the operands give, each a number from 0 to 1; missing operands count as 0.
	/// </summary>
	internal override NodeKey Load(string[] names)
	{
		float[] values = new float[components];
		for (int i = 0; i < components && i < names.Length; i++)
		{
			float.TryParse(names[i], NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]);
		}
		return ToColor(values);
	}

	/// <summary>
	/// A solid brush of the operands' colour.
	/// </summary>
	internal override BrushBase Load(string[] names, NamedObjectStore store)
	{
		return new SolidColorBrush(Load(names));
	}

	private NodeKey ToColor(float[] values)
	{
		if (components == 1)
		{
			int gray = ToByte(values[0]);
			return NodeKey.FromArgb(255, gray, gray, gray);
		}
		if (components == 4)
		{
			float black = 1f - Clamp(values[3]);
			return NodeKey.FromArgb(255, ToByte((1f - Clamp(values[0])) * black), ToByte((1f - Clamp(values[1])) * black), ToByte((1f - Clamp(values[2])) * black));
		}
		return NodeKey.FromArgb(255, ToByte(values[0]), ToByte(values[1]), ToByte(values[2]));
	}

	private static float Clamp(float value)
	{
		return value < 0f ? 0f : (value > 1f ? 1f : value);
	}

	private static int ToByte(float value)
	{
		return (int)(Clamp(value) * 255f + 0.5f);
	}
}
