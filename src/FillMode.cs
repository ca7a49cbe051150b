/*
 * How a path's inside is found when it is filled: Alternate is the even-odd rule (PDF f* and W*),
 * Winding the nonzero winding rule (PDF f and W).
 */

/// <summary>
/// Fill rule of a path.
/// </summary>
internal enum FillMode
{
	Alternate,
	Winding
}
