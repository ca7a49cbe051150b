/*
 * Raster operation code of a bit-block transfer record (no member is named).
 */

/// <summary>
/// Raster operation code of a bit-block transfer record.
/// </summary>
internal enum RasterOperation : uint
{
}
