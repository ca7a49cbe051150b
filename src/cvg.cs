/*
 * cvg: the format object a form drawing (GradientShadingBase.content) or a widget builder (WidgetBuilder's
 * internal constructor, kept as style) holds. Neither reads a member of it yet, so it holds none.
 */
internal sealed class cvg
{
}
