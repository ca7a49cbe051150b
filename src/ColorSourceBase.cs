/*
 * ColorSourceBase: the common base of the colour sources a fill is made from: a single colour
 * (ResourceHolder), a two-colour pair (PairBinding) and a two-colour range along a direction
 * (RangeBinding). Each keeps its own colours; no member is reached through the base.
 */
internal abstract class ColorSourceBase
{
}
