/// <summary>
/// dg implementation keeping an OwnerControl and its DrawingDefaults, both fixed after
/// construction.
/// </summary>
internal sealed class BindingPair : dg
{
	private readonly OwnerControl owner;

	private readonly DrawingDefaults defaults;

	public BindingPair(OwnerControl control, DrawingDefaults drawingDefaults)
	{
		owner = control;
		defaults = drawingDefaults;
	}
}
