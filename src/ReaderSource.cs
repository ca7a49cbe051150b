/*
 * The data a font structure reader (ReaderBase) reads from.
 */
internal class ReaderSource
{
}
