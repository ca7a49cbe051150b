/// <summary>
/// Stages of drawing work, from Pagination as 0 to None as the last ordinal, 4.
/// </summary>
internal enum DrawingStage
{
	Pagination,
	Layout,
	Page,
	Background,
	None
}
