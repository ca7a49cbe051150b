/*
 * PathData: the path data a VectorElement creates in its constructor and keeps. No member of it
 * is called in this code, so it holds nothing yet.
 */
internal sealed class PathData
{
}
