/*
 * djb: base of the counted int-array records (IndexedArray).
 */
internal abstract class djb
{
}
