/*
 * PageActionKind: the kind of page action NextPageAction carries. Only NextPage, its default, is
 * named in this code.
 */
internal enum PageActionKind
{
	NextPage
}
