/*
 * Collects what the converter reports back for the CSS selectors of a conversion (one SourceInfo2
 * per report, added through aaxr), in the order reported.
 */
using System.Collections.Generic;

internal sealed class ConverterSettings
{
	private readonly List<SourceInfo2> reports = new List<SourceInfo2>();

	internal void aaxr(SourceInfo2 report)
	{
		this.reports.Add(report);
	}
}
