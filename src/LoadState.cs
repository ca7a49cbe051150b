/*
 * LoadState: the load state of a Session2; it starts at None.
 */
internal enum LoadState
{
	None
}
