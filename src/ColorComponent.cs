/*
 * ColorComponent: one entry of the array that every FontCodeMap constructor stores beside its code
 * sequences (in an OpenType contextual rule, the per-position lookup records). Nothing creates one
 * or reads its members yet, so it holds none.
 */
internal sealed class ColorComponent
{
}
