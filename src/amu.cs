/*
 * amu: the stroke pattern held by RenderSettings (strokePattern). No member of it is called in this
 * code, so it holds nothing yet.
 */
internal sealed class amu
{
}
