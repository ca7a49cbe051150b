/// <summary>
/// Compliance levels, None as 0 through XRechnung as 7, in declaration order.
/// </summary>
internal enum ComplianceLevel
{
	None,
	Basic,
	Comfort,
	Extended,
	Minimum,
	EN16931,
	Basic_WL,
	XRechnung
}
