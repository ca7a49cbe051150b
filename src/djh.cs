/*
 * djh: the target a Locator points at (held only; no member is read).
 */
internal sealed class djh
{
}
