/// <summary>
/// Kinds of line annotation, LineArrow as the default 0 and LineDimension as 1.
/// </summary>
internal enum LineAnnotationKind
{
	LineArrow,
	LineDimension
}
