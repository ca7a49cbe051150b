/*
 * Pairs a required name with an optional value, and can also keep a list box and a reader.
 */
using System;

internal sealed class NamedReference
{
	private string name;

	private string value;

	private ListBoxControl listBox;

	private PdfReader reader;

	internal NamedReference(string referenceName, string referenceValue, ListBoxControl control, PdfReader pdfReader)
		: this(referenceName, referenceValue)
	{
		listBox = control;
		reader = pdfReader;
	}

	public NamedReference(string referenceName, string referenceValue)
	{
		// Only the name is checked, so a null value is stored as it is.
		if (referenceName == null)
		{
			throw new ArgumentNullException(StringLookup.Get(-1029577957));
		}
		name = referenceName;
		value = referenceValue;
	}
}
