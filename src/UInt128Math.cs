/*
 * UInt128Math: the class UInt128Math.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal static class UInt128Math
{
    /// <summary>
    /// Splits a 128-bit unsigned number into two 64-bit halves; the full value is Upper × 2^64 +
    /// Lower. Example: Upper = 1 and Lower = 5 stand for 18446744073709551621.
    /// </summary>
    internal struct UInt128Value
    {
        internal ulong Upper;
        internal ulong Lower;
    }
}
