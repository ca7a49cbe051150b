/*
 * Groups private helper types for style presets and builds three named StyleDefinition presets
 * once, in the static constructor. Scale values default to 1.0, and per-element caches key on
 * object identity rather than on value equality.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal static class StylePresets
{
	private sealed class StyleBinding
	{
		public StyleDefinition owner;

		public double[] values;

		public string label;
	}

	private sealed class ScaleOptions
	{
		public double scaleX = 1.0;

		public double scaleY = 1.0;

		public StyleBinding start;

		public StyleBinding end;
	}

	private sealed class ElementCache
	{
		/// <summary>
		/// ElementComparer keeps two distinct NodeValue objects as separate keys even when they
		/// would compare equal by value.
		/// </summary>
		public readonly Dictionary<NodeValue, Dictionary<string, PdfStreamObject>> cache = new Dictionary<NodeValue, Dictionary<string, PdfStreamObject>>(new ElementComparer());

		public HashSet<NodeValue> visited;

		public int depth;
	}

	private struct ScaleTriple
	{
		public double ScaleX;

		public double ScaleY;

		public double ScaleZ;

		/// <summary>
		/// Neutral scale on all three axes.
		/// </summary>
		public static readonly ScaleTriple Identity = new ScaleTriple
		{
			ScaleX = 1.0,
			ScaleY = 1.0,
			ScaleZ = 1.0
		};
	}

	private sealed class ElementComparer : IEqualityComparer<NodeValue>
	{
		public bool Equals(NodeValue left, NodeValue right)
		{
			return left == right;
		}

		public int GetHashCode(NodeValue value)
		{
			return RuntimeHelpers.GetHashCode(value);
		}
	}

	private sealed class StyleDefinition
	{
		public string name;

		public int weight;

		public double factor;

		public bool enabled;
	}

	private static readonly StyleDefinition primary;

	private static readonly StyleDefinition secondary;

	private static readonly StyleDefinition tertiary;

	/// <summary>
	/// Weights are 1, 3 and 4. Tertiary sets no factor, so it stays 0.0, and enabled stays false on
	/// all three presets.
	/// </summary>
	static StylePresets()
	{
		primary = new StyleDefinition
		{
			name = StringLookup.sfz(-1029365652),
			weight = 1,
			factor = 1.0
		};
		secondary = new StyleDefinition
		{
			name = StringLookup.sfz(-1029361761),
			weight = 3,
			factor = 1.0
		};
		tertiary = new StyleDefinition
		{
			name = StringLookup.sfz(-1029361777),
			weight = 4
		};
	}
}
