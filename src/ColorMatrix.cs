/// <summary>
/// Color matrix state kept as nine float arrays; only matrixG is public and the rest are private.
/// </summary>
internal sealed class ColorMatrix
{
	private float[] matrixA;

	private float[] matrixB;

	private float[] matrixC;

	private float[] matrixD;

	private float[] matrixE;

	private float[] matrixF;

	public float[] matrixG;

	private float[] matrixH;

	private float[] matrixI;
}
