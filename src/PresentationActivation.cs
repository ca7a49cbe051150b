internal sealed partial class PresentationActivation : ColumnSpecBase
{
	public PresentationActivation()
	{
		// Field initializers run first, so isEnabled is already true and properties is an empty
		// bag when this setup method runs.
		this.SetDefaults();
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
	private void SetDefaults()
	{
		endReason = ActivationEndReason.PageInvisible;
		properties["A"] = new NormalizedString("XA");
		properties["D"] = new NormalizedString("PI");
	}
}
