/// <summary>
/// Mutable row and column pair; the copy constructor duplicates both, and ToString shows row as X
/// and column as Y, e.g. {X=2,Y=5}.
/// </summary>
internal sealed class Coordinate
{
	/// <summary>
	/// Row and column at zero.
	/// </summary>
	public Coordinate()
	{
	}

	public Coordinate(int row, int column)
	{
		this.row = row;
		this.column = column;
	}

	public Coordinate(Coordinate other)
	{
		this.row = other.row;
		this.column = other.column;
	}

	public override string ToString()
	{
		return "{X=" + this.row.ToString() + ",Y=" + this.column.ToString() + "}";
	}

	public int row;

	public int column;
}
