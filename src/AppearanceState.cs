/// <summary>
/// Holds normal, rollover and down ResourceHost entries plus its own property bag.
/// </summary>
internal sealed class AppearanceState : ColumnSpecBase
{
	private ResourceHost normal;

	private ResourceHost rollover;

	private ResourceHost down;

	private PropertyBag entries = new PropertyBag();

	public AppearanceState()
	{
	}
}
