/*
 * pi: the style of a TextElement (handed to SetStyle, null by default) and the layout LabelOptions
 * creates at once; no member is read, so it holds none.
 */
internal sealed class pi
{
}
