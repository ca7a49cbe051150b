/*
 * abi: the helper GradientBrush3 creates over itself (helper = new abi(this)) before its host is
 * set. No member of it is called in this code; it keeps the brush it was made for.
 */
internal sealed class abi
{
	private readonly GradientBrush3 brush;

	internal abi(GradientBrush3 brush)
	{
		this.brush = brush;
	}
}
