/// <summary>
/// Collects layout state for one export. It tracks the drawables in order and a drawn flag for each
/// one. It also keeps string properties, property bags, deferred actions, view hosts, and lists of
/// pending and completed items. The header and footer sources and an option name are set at
/// construction. Nested holders carry glyph-run geometry, scale changes, and the placement of an
/// item at a grid column and row.
/// </summary>
internal sealed class LayoutEngine2
{
	private readonly System.Collections.Generic.List<Drawable> drawables = new System.Collections.Generic.List<Drawable>();

	private readonly cso source;

	private readonly ISectionContainer header;

	private readonly ISectionContainer footer;

	private readonly System.Collections.Generic.Dictionary<Drawable, bool> drawnStates = new System.Collections.Generic.Dictionary<Drawable, bool>();

	private readonly System.Collections.Generic.Dictionary<string, string> properties = new System.Collections.Generic.Dictionary<string, string>();

	private readonly System.Collections.Generic.List<PropertyBag> propertyBags = new System.Collections.Generic.List<PropertyBag>();

	private readonly System.Collections.Generic.List<System.Action> pendingActions = new System.Collections.Generic.List<System.Action>();

	private int counter;

	private readonly string optionName;

	private DocumentEngine locale;

	private string[] names;

	private float scale;

	private readonly System.Collections.Generic.HashSet<ViewHost> hosts = new System.Collections.Generic.HashSet<ViewHost>();

	private System.Collections.Generic.List<PendingItem> pendingItems;

	private System.Collections.Generic.List<PendingItem> completedItems;

	internal LayoutEngine2(cso source, ISectionContainer header, ISectionContainer footer, PdfExportOptions options = null)
	{
		// Without options, the option name falls back to a fixed lookup string. With options, it
		// is whatever GetDestinationClass() returns.
		optionName = options != null ? options.GetDestinationClass() : StringLookup.sfz(-1029300464);
		this.source = source;
		this.header = header;
		this.footer = footer;
	}

	[System.Serializable]
	private sealed class SortCache
	{
		/// <summary>
		/// Cached comparison slot for sorting GlyphInfo values, which starts out null.
		/// </summary>
		public static System.Comparison<GlyphInfo> Comparer;
		public static readonly LayoutEngine2.SortCache Instance = new LayoutEngine2.SortCache();
	}

	internal sealed class GlyphRunData
	{
		public GlyphRunData()
		{
		}

		internal Rect[] Cells;

		/// <summary>
		/// Defaults are Scale 1, Index -1 until it is set, and Background empty. The coordinate and
		/// index arrays start out null.
		/// </summary>
		internal float Scale = 1f;

		internal int Index = -1;

		internal Rect Background = Rect.Empty;

		internal float[] Xs;

		internal float[] Ys;

		internal int[] Indices;
	}

	private sealed class ScaleInfo
	{
		public float delta;

		public LoadedPdfDocument layout;
	}

	private sealed class ConnectorInfo
	{
		public ValueList Connector;

		public LayoutEngine2.PlacementInfo Target;
	}

	private sealed class PairingInfo
	{
		public PropertyBag Key;

		public ValueList Connector;

		public LayoutEngine2.PlacementInfo Target;
	}

	private sealed class PlacementInfo
	{
		public LayoutEngine2 Owner;

		public LoadedPdfDocument Layout;

		public int Column;

		public int Row;

		/// <summary>
		/// Left and Top are float positions, while Width and Height are whole numbers.
		/// </summary>
		public float Left;

		public float Top;

		public int Width;

		public int Height;

		public PropertyBag Item;
	}
}
