/*
 * StyleSheetModel: the style sheet of a DocumentWriter (held only; no member is read).
 */
internal sealed class StyleSheetModel
{
}
