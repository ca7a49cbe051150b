internal sealed partial class PresentationActivation : ColumnSpecBase
{
	public PresentationActivation()
	{
		// Field initializers run first, so isEnabled is already true and properties is an empty
		// bag when this setup method runs.
		this.__n2026787f4b4c113b6380e515();
	}

	private object layout;

	private object options;

	private ActivationEndReason endReason;

	private object provider;

	private bool isClosed;

	private bool isEnabled = true;

	private PropertyBag properties = new PropertyBag();

	/// <summary>
	/// Writes the defaults of a new activation: activated explicitly (/A /XA), deactivated when
	/// the page becomes invisible (/D /PI).
	/// </summary>
	private void __n2026787f4b4c113b6380e515()
	{
		endReason = ActivationEndReason.PageInvisible;
		properties["A"] = new NormalizedString("XA");
		properties["D"] = new NormalizedString("PI");
	}
}
