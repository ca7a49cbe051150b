/*
 * bdt: the base of ContextBinding and PairRecord. It keeps the owner its subclass passes in (a
 * PositionedItem or a pc); no other member of it is used in this code.
 */
internal abstract class bdt
{
	protected readonly object owner;

	protected bdt(PositionedItem owner)
	{
		this.owner = owner;
	}

	protected bdt(pc owner)
	{
		this.owner = owner;
	}
}
