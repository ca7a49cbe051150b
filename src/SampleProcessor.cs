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

    private sealed partial class DefaultSampleProcessor : SampleProcessor
    {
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
