/*
 * dxo: the tables of a Canvas (an array and the current one); no member is read, so it holds none.
 */
internal sealed class dxo
{
}
