/*
 * dpk: the context ConfigSource hands to its subclasses' BuildResult. No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class dpk
{
}
