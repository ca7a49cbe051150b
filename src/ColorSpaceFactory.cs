/*
 * Describes colour spaces as ColorSpaceSpec records of kind, device model and component count,
 * with lookup tables, domains, ranges and a nested Base spec. Shared static specs cover device
 * gray, RGB and CMYK. Each instance keeps a resource cache and a visited set. Both compare
 * NodeValue keys by reference, so two distinct objects never merge even when they hold equal
 * values.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal sealed class ColorSpaceFactory
{
	internal enum ColorSpaceKind
	{
		Direct,
		Indexed,
		Tint,
		Pattern
	}

	internal sealed class ColorSpaceData
	{
		public double[] Values;

		public string Name;

		public bool IsIndexed;

		public ColorComponents Colors;

		public string Alternate;

		public double[] Samples;
	}

	internal enum DeviceColorModel
	{
		None,
		Gray,
		Rgb,
		Cmyk,
		GrayToRgb
	}

	internal sealed class ColorComponents
	{
		/// <summary>
		/// Three-slot minimums and maximums sit beside four-slot bounds; the arrays are readonly
		/// references, so their elements can still be written.
		/// </summary>
		public readonly double[] minimums = new double[3];

		public readonly double[] maximums = new double[3];

		public readonly double[] minBounds = new double[4];

		public readonly double[] maxBounds = new double[4];
	}

	private sealed class ColorSpaceSpec
	{
		public ColorSpaceKind Kind;

		public DeviceColorModel Model;

		public int Components;

		public DeviceColorModel AlternateModel;

		public int AlternateComponents;

		public byte[] LookupTable;

		public double[] Domain;

		public double[] Range;

		public double Tint2;

		/// <summary>
		/// Another spec nested under this one, so specs can form a chain.
		/// </summary>
		public ColorSpaceSpec Base;
	}

	private struct TokenInfo
	{
		public char Character;

		public int Start;

		public int Length;

		public string Text;
	}

	private sealed class ColorSpacePair
	{
		public double[] Bounds;

		public ColorSpaceSpec Source;

		public ColorSpaceSpec Target;
	}

	private sealed class ReferenceComparer : IEqualityComparer<NodeValue>
	{
		/// <summary>
		/// Equal only when both arguments are the same object; any value equality NodeValue defines
		/// is ignored.
		/// </summary>
		public bool Equals(NodeValue c, NodeValue x)
		{
			return c == x;
		}

		public int GetHashCode(NodeValue c)
		{
			// Identity hash that agrees with Equals above, even if NodeValue overrides
			// GetHashCode.
			return RuntimeHelpers.GetHashCode(c);
		}
	}

	private readonly Dictionary<NodeValue, Dictionary<string, NodeValue>> resourceCache = new Dictionary<NodeValue, Dictionary<string, NodeValue>>(new ReferenceComparer());

	private readonly HashSet<NodeValue> visitedResources = new HashSet<NodeValue>(new ReferenceComparer());

	private static readonly double[] defaultBounds;

	private static readonly ColorSpaceSpec deviceGray;

	private static readonly ColorSpaceSpec deviceRgb;

	private static readonly ColorSpaceSpec deviceCmyk;

	private int nestingLevel;

	public ColorSpaceFactory()
	{
	}

	static ColorSpaceFactory()
	{
		// Four values: two at -1E+09 followed by two at 1E+09.
		defaultBounds = new double[4] { -1E+09, -1E+09, 1E+09, 1E+09 };
		// Component counts follow the device model: gray 1, RGB 3, CMYK 4.
		deviceGray = new ColorSpaceSpec
		{
			Kind = ColorSpaceKind.Direct,
			Model = DeviceColorModel.Gray,
			Components = 1
		};
		deviceRgb = new ColorSpaceSpec
		{
			Kind = ColorSpaceKind.Direct,
			Model = DeviceColorModel.Rgb,
			Components = 3
		};
		deviceCmyk = new ColorSpaceSpec
		{
			Kind = ColorSpaceKind.Direct,
			Model = DeviceColorModel.Cmyk,
			Components = 4
		};
	}
}
