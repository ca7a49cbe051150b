/// <summary>
/// Drawing settings with a factor of 1, a color built from the default node key, and the template,
/// visibility and name left unset.
/// </summary>
internal sealed class DrawingOptions
{
	public DrawingOptions()
	{
	}

	private float factor = 1f;

	private Template template;

	private ColorValue color = new ColorValue(NodeKey.GetDefault());

	private Visibility visibility;

	private string name;
}
