/*
 * DisplayNamedObject: base of the ASN.1 string values, whose text comes from GetDisplayText.
 * (Moved unchanged out of the decompiled Universal file, which is not compiled yet.)
 */
internal abstract class DisplayNamedObject : Asn1ValueBase, ITextValue
{
	public abstract string GetDisplayText();

	public override string ToString()
	{
		// Text conversion is left entirely to the derived class's GetDisplayText.
		return GetDisplayText();
	}
}
