/*
 * Holds offsets, flags and references, with color built from NodeKey.GetDefault().
 */
#pragma warning disable 1591

internal sealed class SceneState
{
	private bool enabled;
	private float offsetX;
	private float offsetY;
	private Template template;
	private Visibility visibility;
	private SceneLayer layer;
	private ColorValue color = new ColorValue(NodeKey.GetDefault());
}
