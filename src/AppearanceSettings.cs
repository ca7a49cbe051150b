/// <summary>
/// Holds normal, rollover, down and disabled ContentStream3 appearances for one Annotation; the
/// constructor hands itself to that owner through ymq.
/// </summary>
internal sealed class AppearanceSettings : ColumnSpecBase
{
	private ContentStream3 normal;

	private ContentStream3 rollover;

	private ContentStream3 down;

	private Annotation annotation;

	private ContentStream3 disabled;

	private PropertyBag entries = new PropertyBag();

	internal bool IsDirty;

	public AppearanceSettings(Annotation owner)
	{
		annotation = owner;
		annotation.ymq(this);
	}

	/// <summary>
	/// The normal appearance, made on first use at the size of the annotation.
	/// </summary>
	internal ContentStream3 GetNormal()
	{
		if (normal == null)
		{
			normal = new ContentStream3(annotation.Bounds.vzf(), annotation.Bounds.vzg());
		}
		return normal;
	}

	/// <summary>
	/// The normal appearance, as GetNormal gives it.
	/// </summary>
	internal ContentStream3 pcg()
	{
		return GetNormal();
	}

	/// <summary>
	/// The rollover appearance (null while the annotation has none).
	/// </summary>
	internal ContentStream3 pck()
	{
		return rollover;
	}
}
