/// <summary>
/// A set of integer dimensions in which the constructor takes Second before First and leaves Third,
/// Fourth, Last and Values unset. ToString prints First, Second, Third, Fourth and Last between
/// fixed strings; unset fields print 0, and Values is never printed.
/// </summary>
internal sealed class Dimensions
{
	public Dimensions(int second, int first)
	{
		this.Second = second;
		this.First = first;
	}

	public override string ToString()
	{
		return StringLookup.Get(-1029570269) + this.First.ToString() + StringLookup.Get(-1029570223) + this.Second.ToString() + StringLookup.Get(-1029570212) + this.Third.ToString() + StringLookup.Get(-1029228575) + this.Fourth.ToString() + StringLookup.Get(-1029570229) + this.Last.ToString() + StringLookup.Get(-1029234800);
	}

	public int First;

	public int Second;

	public int Third;

	public int Fourth;

	public int[] Values;

	public int Last;
}
