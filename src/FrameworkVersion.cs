/*
 * The PDF version a document is written as (the number in the file header).
 */
internal enum FrameworkVersion
{
	Version1_3,
	Version1_4,
	Version1_5,
	Version2_0
}
