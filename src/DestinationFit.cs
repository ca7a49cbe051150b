/*
 * How a destination shows its page, after the PDF destination types: Location is XYZ (position,
 * zoom kept), FitToPage is Fit, and FitH, FitV, FitB, FitBH, FitBV are the types of those names.
 */
internal enum DestinationFit
{
	Location,
	FitToPage,
	FitH,
	FitV,
	FitB,
	FitBH,
	FitBV
}
