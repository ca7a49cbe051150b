/// <summary>
/// Colour space with a three-value white point of 0.9505, 1 and 1.089 and three further arrays,
/// with InitializeDefaults run at construction.
/// </summary>
internal sealed class XyzColorSpace : ColorSpaceBase, ColumnSpecBase
{
    private double[] whitePoint = new double[]
    {
        0.9505,
        1,
        1.089
    };

    private double[] firstValues;

    private double[] secondValues;

    private double[] thirdValues;

    public XyzColorSpace()
    {
        InitializeDefaults();
    }

    /// <summary>
    /// The defaults of the other entries: black point 0 0 0, gamma 1 1 1 and the identity matrix.
    /// </summary>
    private void InitializeDefaults()
    {
        firstValues = new double[] { 0, 0, 0 };
        secondValues = new double[] { 1, 1, 1 };
        thirdValues = new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 };
    }
}
