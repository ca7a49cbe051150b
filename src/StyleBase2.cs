/*
 * StyleBase2: base of the style states bound to a renderer host (StyleState).
 */
internal abstract class StyleBase2
{
}
