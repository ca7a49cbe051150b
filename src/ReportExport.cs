internal sealed partial class ReportExport {
	internal DrawSurface Document;
	/// <summary>
	/// Starts as an empty list, so it is never null straight after construction.
	/// </summary>
	internal System.Collections.Generic.List<RuleEntry> Items
		= new System.Collections.Generic.List<RuleEntry>();
	internal CharacterTable Layout;
	internal CameraModel Style;

	private string name;

	private string description;

	private TextLayer textLayer;

	private PropertyBag properties;

	private bool firstFlag;

	private bool secondFlag;

	internal bool ShowBorders;

	internal bool ShowHeader;

	internal bool ShowFooter;

	internal double Scale;

	/// <summary>
	/// Stores the property bag and name, then calls Initialize.
	/// </summary>
	public ReportExport(PropertyBag properties, string name) {
		this.properties = properties;
		this.name = name;
		Initialize();
	}

	/// <summary>
	/// The text layer is set before Initialize runs, so Initialize already sees it.
	/// </summary>
	public ReportExport(PropertyBag properties, string name, TextLayer textLayer) {
		this.properties = properties;
		this.name = name;
		SetTextLayer(textLayer);
		Initialize();
	}

	private void SetTextLayer(TextLayer layer) {
		this.textLayer = layer;
	}

	/// <summary>
	/// Creates the surface, layout and style holders of the export, at scale 1.
	/// </summary>
	private void Initialize() {
		this.Document = new DrawSurface();
		this.Layout = new CharacterTable();
		this.Style = new CameraModel();
		this.Scale = 1.0;
	}
}
