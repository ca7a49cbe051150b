/*
 * Viewer flags the document options hand to the converter; the options report None, no flag set.
 */
[System.Flags]
internal enum OptionFlags
{
	None = 0
}
