internal sealed partial class ResourceReference
{
	private FormXObject content;

	private string name = string.Empty;

	public ResourceReference()
	{
	}

	/// <summary>
	/// The stream and the name each go through their own SetValue overload.
	/// </summary>
	public ResourceReference(FormXObject stream, string resourceName)
	{
		SetValue(stream);
		SetValue(resourceName);
	}

	internal void SetValue(FormXObject stream)
	{
		content = stream;
	}

	internal void SetValue(string resourceName)
	{
		name = resourceName;
	}
}
