/*
 * ContentPresentationStyle: how an interactive content annotation presents its content.
 */
/// <summary>
/// Presentation style: inside the annotation's rectangle, or in a separate window.
/// </summary>
internal enum ContentPresentationStyle
{
	Embedded,
	Windowed
}
