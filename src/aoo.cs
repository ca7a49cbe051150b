/*
 * aoo: the overflow setting of LayoutOptions (starts Overlap). Only its Overlap value is used in
 * this code.
 */
internal enum aoo
{
	Overlap
}
