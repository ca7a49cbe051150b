/// <summary>
/// 3D model data formats, U3D as 0 and PRC as 1.
/// </summary>
internal enum Model3DFormat
{
	U3D,
	PRC
}
