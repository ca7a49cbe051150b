/*
 * Collects what the converter reports back for the CSS selectors of a conversion (one HtmlRequestInfo
 * per report, added through AddReport), in the order reported.
 */
using System.Collections.Generic;

internal sealed class ConverterSettings
{
	private readonly List<HtmlRequestInfo> reports = new List<HtmlRequestInfo>();

	internal void AddReport(HtmlRequestInfo report)
	{
		this.reports.Add(report);
	}
}
