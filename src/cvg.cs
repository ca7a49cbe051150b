/*
 * cvg: the format object a form drawing (Renderer2.content) or a widget builder (WidgetBuilder's
 * internal constructor, kept as style) holds. Neither reads a member of it yet, so it holds none.
 */
internal sealed class cvg
{
}
