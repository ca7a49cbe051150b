/// <summary>
/// Element that carries a visibility flag and a NamedItem group.
/// </summary>
internal class ContentVisibility : ElementBase
{
	private bool isVisible;

	private NamedItem group;
}
