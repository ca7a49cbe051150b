/*
 * The compact-font (CFF) data that paint operations (the CFF tables: INDEX structures and DICTs)
 * and binding pairs belong to.
 */

/// <summary>
/// The bytes of one compact-font (CFF) program; its tables are read from them by offset.
/// </summary>
internal sealed class OwnerControl
{
	internal readonly byte[] Data;

	internal OwnerControl(byte[] data)
	{
		Data = data;
	}
}
