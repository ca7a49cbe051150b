/*
 * alk: the shape held by RenderSettings (shape). No member of it is called in this code, so it
 * holds nothing yet.
 */
internal sealed class alk
{
}
