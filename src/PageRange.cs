/// <summary>
/// Start and end page numbers as ints.
/// </summary>
internal struct PageRange
{
	public int startPage;

	public int endPage;
}
