/// <summary>
/// Holds a colour, a set flag and a property bag; the colour constructor chains to the
/// parameterless one, so its initial call always runs before the colour is stored.
/// </summary>
internal sealed class ActionSetup : ColumnSpecBase
{
	private ColorValue color;

	private bool isSet;

	private PropertyBag entries = new PropertyBag();

	public ActionSetup()
	{
		Initialize();
	}

	public ActionSetup(ColorValue initialColor)
		: this()
	{
		color = initialColor;
	}

	/// <summary>
	/// Common setup: no colour given yet (the empty colour), not set.
	/// </summary>
	private void Initialize()
	{
		color = ColorValue.CreateEmpty();
		isSet = false;
	}
}
