/*
 * Content trimming mode as the converter settings hand it on; the public
 * ManagedContentTrimmingMode is cast to it, so both keep the same numbers.
 */
internal enum ContentTrimmingCode
{
	Ink,
	ColorMatch
}
