/*
 * Rejects null text only after the UriAction base has run, then calls NotifyChange with the
 * properties and stores the reader and text.
 */
using System;

internal sealed class TitledNote : UriAction
{
	private PdfReader reader;

	internal TitledNote(PropertyBag properties, PdfReader pdfReader, Rect bounds, string text)
		: base(properties, pdfReader, bounds, text)
	{
		if (text == null)
		{
			throw new ArgumentNullException(StringLookup.Get(-1029582515));
		}
		NotifyChange(properties);
		reader = pdfReader;
		Text = text;
	}
}
