/*
 * The id of an indirect PDF object: its object number and generation number.
 */

/// <summary>
/// The id of an indirect PDF object.
/// </summary>
internal sealed class IndirectObjectId
{
	/// <summary>
	/// The object number.
	/// </summary>
	internal long objectNumber;

	private int generation;

	internal IndirectObjectId(long objectNumber, int generationNumber)
	{
		this.objectNumber = objectNumber;
		generation = generationNumber;
	}

	internal long ObjectNumber => objectNumber;

	internal int GenerationNumber => generation;

	/// <summary>
	/// The reference as written in PDF syntax, e.g. "12 0 R".
	/// </summary>
	public override string ToString()
	{
		return objectNumber + " " + generation + " R";
	}
}
