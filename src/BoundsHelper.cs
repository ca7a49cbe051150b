/*
 * BoundsHelper: the bounds helper that TextMarkupAnnotation keeps. No member of it is called in this
 * code, so it holds nothing yet.
 */
internal sealed class BoundsHelper
{
}
