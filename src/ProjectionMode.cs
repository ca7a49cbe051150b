/// <summary>
/// Projection kinds, Orthographic as 0 and Perspective as 1.
/// </summary>
internal enum ProjectionMode
{
	Orthographic,
	Perspective
}
