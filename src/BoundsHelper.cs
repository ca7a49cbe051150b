/*
 * BoundsHelper: the bounds helper that MarkupAnnotation2 keeps. No member of it is called in this
 * code, so it holds nothing yet.
 */
internal sealed class BoundsHelper
{
}
