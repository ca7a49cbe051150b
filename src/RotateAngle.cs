/// <summary>
/// Rotation steps, RotateAngle0 through RotateAngle270 as ordinals 0 to 3.
/// </summary>
internal enum RotateAngle
{
	RotateAngle0,
	RotateAngle90,
	RotateAngle180,
	RotateAngle270
}
