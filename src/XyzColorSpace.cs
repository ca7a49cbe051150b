/// <summary>
/// Colour space with a three-value white point of 0.9505, 1 and 1.089 and three further arrays,
/// with aolt run at construction.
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
        aolt();
    }
}
