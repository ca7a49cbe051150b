/*
 * bog: the transformation matrices of the layout models (LayoutModels.LayoutParams).
 */
internal static class bog
{
	/// <summary>
	/// A new identity matrix, as the six numbers a b c d e f of a PDF transformation matrix.
	/// </summary>
	internal static double[] CreateIdentityMatrix()
	{
		return new double[] { 1, 0, 0, 1, 0, 0 };
	}
}
