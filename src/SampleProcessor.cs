/*
 * Abstract processor with three Process overloads on a NodeValue: a yes/no check, a double-array
 * form and a byte-array form with a length. It is used through one shared DefaultSampleProcessor
 * created when the type initializes.
 */
using System.Runtime.InteropServices;

internal abstract partial class SampleProcessor
{
    internal static readonly SampleProcessor Instance = new DefaultSampleProcessor();

    internal abstract bool Process(NodeValue node);

    internal abstract double[] Process(NodeValue node, double[] values);

    internal abstract byte[] Process(NodeValue node, byte[] data, int length);

    /// <summary>
    /// The converter used when no colour profile is loaded: device RGB goes to CMYK by the plain
    /// formula K = 1 - max(R, G, B), C = (1 - R - K) / (1 - K) and so on; every other space is
    /// left as it is.
    /// </summary>
    private sealed partial class DefaultSampleProcessor : SampleProcessor
    {
        internal override bool Process(NodeValue node)
        {
            return BlobSources.ClassifyColorSpace(node, 0) == BlobSources.ColorSpaceKind.Rgb;
        }

        /// <summary>
        /// One RGB colour (components 0..1) as CMYK components 0..1, or null for another space or
        /// a colour with other than three components.
        /// </summary>
        internal override double[] Process(NodeValue node, double[] values)
        {
            if (!Process(node) || values == null || values.Length != 3)
            {
                return null;
            }
            return ToCmyk(Clamp(values[0]), Clamp(values[1]), Clamp(values[2]));
        }

        /// <summary>
        /// length 8-bit RGB pixels as 8-bit CMYK pixels (four bytes each), or null for another
        /// space.
        /// </summary>
        internal override byte[] Process(NodeValue node, byte[] data, int length)
        {
            if (!Process(node))
            {
                return null;
            }
            byte[] cmyk = new byte[length * 4];
            for (int i = 0; i < length; i++)
            {
                double[] values = ToCmyk(data[i * 3] / 255d, data[i * 3 + 1] / 255d, data[i * 3 + 2] / 255d);
                for (int j = 0; j < 4; j++)
                {
                    cmyk[i * 4 + j] = (byte)System.Math.Round(values[j] * 255d);
                }
            }
            return cmyk;
        }

        private static double Clamp(double value)
        {
            return value < 0d ? 0d : (value > 1d ? 1d : value);
        }

        private static double[] ToCmyk(double red, double green, double blue)
        {
            double black = 1d - System.Math.Max(red, System.Math.Max(green, blue));
            if (black >= 1d)
            {
                return new double[] { 0d, 0d, 0d, 1d };
            }
            return new double[] { (1d - red - black) / (1d - black), (1d - green - black) / (1d - black), (1d - blue - black) / (1d - black), black };
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime choose the field layout.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct MatrixHolder
        {
            public double[,] Values;
        }
    }
}
