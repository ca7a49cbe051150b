/*
 * Holds a non-empty target string and records it at construction in the dictionary from GetDictionary() as
 * EncodedText; the request method defaults to Post and the export format to Fdf.
 */
using System;

internal sealed class SubmitFormAction : ContentVisibility
{
	readonly string target;
	SubmitFormMethod requestMethod = SubmitFormMethod.Post;
	object mode;
	bool firstFlag;
	bool secondFlag;
	bool thirdFlag, fourthFlag, fifthFlag, sixthFlag, seventhFlag;
	ExportFormat exportFormat = ExportFormat.Fdf;

	public SubmitFormAction(string target)
	{
		if (target == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029580136));
		}
		if (target.Length <= 0)
		{
			throw new ArgumentException(StringLookup.sfz(-1029580155), StringLookup.sfz(-1029580115));
		}
		this.target = target;
		GetDictionary().Set(StringLookup.sfz(-1029438104), new EncodedText(this.target));
	}
}
