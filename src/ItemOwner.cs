/*
 * ItemOwner: hands out the parts of a chain one at a time (ChainedStream asks it for the next
 * stream source; null ends the chain).
 */
internal interface ItemOwner
{
	/// <summary>
	/// The next part of the chain, or null when there is none.
	/// </summary>
	object ReadNext();
}
