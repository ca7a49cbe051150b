/*
 * AnnotationFlag: the bits of an annotation's /F entry (PDF annotation flags). Callers store the
 * whole set as one integer.
 */
using System;

/// <summary>
/// Annotation flags; the values are the bit positions of the /F entry.
/// </summary>
[Flags]
internal enum AnnotationFlag
{
	Invisible = 1,
	Hidden = 2,
	Print = 4,
	NoZoom = 8,
	NoRotate = 16,
	NoView = 32,
	ReadOnly = 64,
	Locked = 128,
	ToggleNoView = 256,
	LockedContents = 512
}
