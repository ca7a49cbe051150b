internal sealed partial class Projection3D : ColumnSpecBase
{
	private ProjectionMode projection;

	private NearFarMode nearFar;

	private object style;

	private float offsetX;

	private float offsetY;

	private float width;

	private float height;

	/// <summary>
	/// Each instance owns a fresh property bag, never shared with another style.
	/// </summary>
	private PropertyBag properties = new PropertyBag();

	/// <summary>
	/// Initializes a new instance of the Projection3D class.
	/// </summary>
	public Projection3D()
	{
		InitializeSettings();
	}

	/// <summary>
	/// Initializes a new instance of the Projection3D class.
	/// </summary>
	/// <param name="projection">The projection mode.</param>
	public Projection3D(ProjectionMode projection) : this()
	{
		// Chaining to the parameterless constructor means InitializeSettings has already run when
		// the projection mode is stored.
		this.projection = projection;
	}

	/// <summary>
	/// Writes the defaults of a new projection: orthographic (/Subtype /O) with the near and far
	/// clipping planes computed automatically (/CS /ANF).
	/// </summary>
	private void InitializeSettings()
	{
		projection = ProjectionMode.Orthographic;
		nearFar = NearFarMode.AutomaticNearFar;
		properties["Subtype"] = new NormalizedString("O");
		properties["CS"] = new NormalizedString("ANF");
	}
}
