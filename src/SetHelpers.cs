/*
 * SetHelpers (moved unchanged out of HtmlToPdf_Lib_NET_Standard.cs, which is not compiled yet).
 */
internal static class SetHelpers
{
    /// <summary>
    /// A mutable scratch record for a walk: found paths collect in Paths while CurrentNode, Depth
    /// and Index track the position.
    /// </summary>
    private sealed class TraversalState
    {
        public readonly System.Collections.Generic.List<int[]> Paths = new System.Collections.Generic.List<int[]>();
        public ContentAnalyzer.ImageOccurrence CurrentNode;
        public int Depth;
        public int Index;

        public TraversalState()
        {
        }
    }

    /// <summary>
    /// Objects compare by identity and hash with RuntimeHelpers.GetHashCode, so the hash agrees
    /// with ReferenceEquals even when the types override Equals or GetHashCode. Two nulls count as
    /// equal.
    /// </summary>
    internal sealed class ReferenceComparer : System.Collections.Generic.IEqualityComparer<PropertyBag>, System.Collections.Generic.IEqualityComparer<PdfStreamObject>
    {
        public static readonly SetHelpers.ReferenceComparer Instance = new SetHelpers.ReferenceComparer();
        /// <summary>
        /// This is the same object as Instance, so either field can be used.
        /// </summary>
        public static readonly SetHelpers.ReferenceComparer DefaultInstance = Instance;

        public bool Equals(PropertyBag left, PropertyBag right)
        {
            return object.ReferenceEquals(left, right);
        }

        public int GetHashCode(PropertyBag value)
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(value);
        }

        public bool Equals(PdfStreamObject left, PdfStreamObject right)
        {
            return object.ReferenceEquals(left, right);
        }

        public int GetHashCode(PdfStreamObject value)
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(value);
        }
    }

    /// <summary>
    /// Inflates zlib data (a two-byte header, then DEFLATE blocks); null when the data is not
    /// valid zlib data.
    /// </summary>
    internal static byte[] Inflate(byte[] data)
    {
        if (data == null || data.Length < 2 || (data[0] & 0x0F) != 8)
        {
            return null;
        }
        try
        {
            using (System.IO.MemoryStream output = new System.IO.MemoryStream(data.Length * 4))
            using (DecodingStream inflater = new DecodingStream(new System.IO.MemoryStream(data, 2, data.Length - 2), CompressionDirection.Decompress, false))
            {
                inflater.CopyTo(output);
                return output.ToArray();
            }
        }
        catch (System.Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Undoes the PNG predictors the image's DecodeParms name (Predictor 10 and above) on rows of
    /// columns samples of colors bytes each: every row starts with its filter type (None, Sub, Up,
    /// Average, Paeth). Data whose parameters name no PNG predictor comes back as it is.
    /// </summary>
    internal static byte[] RemovePngPredictors(PdfStreamObject image, byte[] data, int columns, int colors)
    {
        PropertyBag parameters = PdfReader.Resolve(image.Get("DecodeParms")) as PropertyBag;
        NumericValue predictor = parameters == null ? null : PdfReader.Resolve(parameters.Get("Predictor")) as NumericValue;
        if (predictor == null || predictor.ToInt32() < 10)
        {
            return data;
        }
        int rowLength = columns * colors;
        int rows = data.Length / (rowLength + 1);
        byte[] output = new byte[rows * rowLength];
        for (int row = 0; row < rows; row++)
        {
            int type = data[row * (rowLength + 1)];
            int input = row * (rowLength + 1) + 1;
            int at = row * rowLength;
            for (int i = 0; i < rowLength; i++)
            {
                int left = i >= colors ? output[at + i - colors] : 0;
                int up = row > 0 ? output[at + i - rowLength] : 0;
                int upLeft = row > 0 && i >= colors ? output[at + i - rowLength - colors] : 0;
                int value = data[input + i];
                switch (type)
                {
                    case 1: value += left; break;
                    case 2: value += up; break;
                    case 3: value += (left + up) / 2; break;
                    case 4:
                        int p = left + up - upLeft, pa = System.Math.Abs(p - left), pb = System.Math.Abs(p - up), pc = System.Math.Abs(p - upLeft);
                        value += pa <= pb && pa <= pc ? left : (pb <= pc ? up : upLeft);
                        break;
                }
                output[at + i] = (byte)value;
            }
        }
        return output;
    }
}
