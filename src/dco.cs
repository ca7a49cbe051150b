/*
 * dco: the entries TileIndex keeps by key (per-key maps and arrays); no member is read, so it holds
 * none.
 */
internal sealed class dco
{
}
