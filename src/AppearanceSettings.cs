/// <summary>
/// Holds normal, rollover, down and disabled FormXObject appearances for one Annotation; the
/// constructor hands itself to that owner through SetAppearance.
/// </summary>
internal sealed class AppearanceSettings : ColumnSpecBase
{
	private FormXObject normal;

	private FormXObject rollover;

	private FormXObject down;

	private Annotation annotation;

	private FormXObject disabled;

	private PropertyBag entries = new PropertyBag();

	internal bool IsDirty;

	public AppearanceSettings(Annotation owner)
	{
		annotation = owner;
		annotation.SetAppearance(this);
	}

	/// <summary>
	/// The normal appearance, made on first use at the size of the annotation.
	/// </summary>
	internal FormXObject GetNormal()
	{
		if (normal == null)
		{
			normal = new FormXObject(annotation.Bounds.GetWidth(), annotation.Bounds.GetHeight());
		}
		return normal;
	}

	/// <summary>
	/// The rollover appearance (null while the annotation has none).
	/// </summary>
	internal FormXObject GetRollover()
	{
		return rollover;
	}
}
