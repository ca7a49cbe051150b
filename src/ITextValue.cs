/*
 * ITextValue: an ASN.1 value that has a text form (the string types).
 */
internal interface ITextValue
{
	string GetDisplayText();
}
