/// <summary>
/// Gradient fill kinds, valued 0 for GRADIENT_FILL_RECT_H, 1 for GRADIENT_FILL_RECT_V and 2 for
/// GRADIENT_FILL_TRIANGLE.
/// </summary>
internal enum GradientFillMode
{
	GRADIENT_FILL_RECT_H,
	GRADIENT_FILL_RECT_V,
	GRADIENT_FILL_TRIANGLE
}
