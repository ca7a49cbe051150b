/*
 * bup: a tile of TiledLayoutBase (Tiles). No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class bup
{
}
