/// <summary>
/// Lazily creates and caches two PageView objects over this annotation, one built with true and one
/// with false.
/// </summary>
internal sealed class AnnotationSet : Annotation
{
	public PageView ReviewHistory
	{
		get
		{
			if (normalAppearance != null)
			{
				return normalAppearance;
			}
			return normalAppearance = new PageView(this, true);
		}
	}

	public PageView Comments
	{
		get
		{
			if (downAppearance != null)
			{
				return downAppearance;
			}
			return downAppearance = new PageView(this, false);
		}
	}
}
