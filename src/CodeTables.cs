/*
 * Holds fifteen jagged integer tables that InitializeTables fills, with or without a supplied
 * buffer, plus three integers read as hexadecimal.
 */
using System.Buffers;

internal sealed partial class CodeTables
{
    internal CodeTables(ByteBuffer2 c)
    {
        this.buffer = c;
        this.InitializeTables();
    }
    internal CodeTables()
    {
        this.InitializeTables();
    }
    /// <summary>
    /// Field initializers run before either constructor body, so these values are set before
    /// InitializeTables. Text that is not valid hex throws FormatException during construction.
    /// </summary>
    internal int HexConstantA = int.Parse(StringLookup.sfz(-1029605215), System.Globalization.NumberStyles.HexNumber);
    internal int HexConstantB = int.Parse(StringLookup.sfz(-1029605202), System.Globalization.NumberStyles.HexNumber);
    internal int HexConstantC = int.Parse(StringLookup.sfz(-1029605153), System.Globalization.NumberStyles.HexNumber);
    internal int[][] Table01, Table02, Table03, Table04, Table05, Table06, Table07, Table08, Table09, Table10, Table11, Table12, Table13, Table14, Table15;
    private ByteBuffer2 buffer;
}
