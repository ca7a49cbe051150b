internal sealed partial class ResourceReference
{
	private ContentStream3 content;

	private string name = string.Empty;

	public ResourceReference()
	{
	}

	/// <summary>
	/// The stream and the name each go through their own SetValue overload.
	/// </summary>
	public ResourceReference(ContentStream3 stream, string resourceName)
	{
		SetValue(stream);
		SetValue(resourceName);
	}

	internal void SetValue(ContentStream3 stream)
	{
		content = stream;
	}

	internal void SetValue(string resourceName)
	{
		name = resourceName;
	}
}
