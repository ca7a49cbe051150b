/*
 * csi: the host an Archive entry is bound to (held only; no member is read).
 */
internal sealed class csi
{
}
