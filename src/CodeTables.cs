/*
 * Holds fifteen jagged integer tables that InitializeTables fills, with or without a supplied
 * buffer, plus three integers read as hexadecimal.
 */
using System.Buffers;

internal sealed partial class CodeTables
{
    internal CodeTables(MsbBitBuffer c)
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
    private MsbBitBuffer buffer;


    /// <summary>
    /// Fills the fifteen standard Huffman tables of the bilevel codec (B.1 to B.15). Each line is
    /// { prefix length, range length, range low, kind }, kind 0 for a plain range, 1 for the lower
    /// range line (values below range low), 2 for the upper range line (range low and above), 3 for
    /// the out-of-band line.
    /// </summary>
    private void InitializeTables()
    {
        Table01 = Lines(1,4,0,0, 2,8,16,0, 3,16,272,0, 3,32,65808,2);
        Table02 = Lines(1,0,0,0, 2,0,1,0, 3,0,2,0, 4,3,3,0, 5,6,11,0, 6,32,75,2, 6,0,0,3);
        Table03 = Lines(8,8,-256,0, 1,0,0,0, 2,0,1,0, 3,0,2,0, 4,3,3,0, 5,6,11,0, 8,32,-257,1, 7,32,75,2, 6,0,0,3);
        Table04 = Lines(1,0,1,0, 2,0,2,0, 3,0,3,0, 4,3,4,0, 5,6,12,0, 5,32,76,2);
        Table05 = Lines(7,8,-255,0, 1,0,1,0, 2,0,2,0, 3,0,3,0, 4,3,4,0, 5,6,12,0, 7,32,-256,1, 6,32,76,2);
        Table06 = Lines(5,10,-2048,0, 4,9,-1024,0, 4,8,-512,0, 4,7,-256,0, 5,6,-128,0, 5,5,-64,0, 4,5,-32,0, 2,7,0,0, 3,7,128,0, 3,8,256,0, 4,9,512,0, 4,10,1024,0, 6,32,-2049,1, 6,32,2048,2);
        Table07 = Lines(4,9,-1024,0, 3,8,-512,0, 4,7,-256,0, 5,6,-128,0, 5,5,-64,0, 4,5,-32,0, 4,5,0,0, 5,5,32,0, 5,6,64,0, 4,7,128,0, 3,8,256,0, 3,9,512,0, 3,10,1024,0, 5,32,-1025,1, 5,32,2048,2);
        Table08 = Lines(8,3,-15,0, 9,1,-7,0, 8,1,-5,0, 9,0,-3,0, 7,0,-2,0, 4,0,-1,0, 2,1,0,0, 5,0,2,0, 6,0,3,0, 3,4,4,0, 6,1,20,0, 4,4,22,0, 4,5,38,0, 5,6,70,0, 5,7,134,0, 6,7,262,0, 7,8,390,0, 6,10,646,0, 9,32,-16,1, 9,32,1670,2, 2,0,0,3);
        Table09 = Lines(8,4,-31,0, 9,2,-15,0, 8,2,-11,0, 9,1,-7,0, 7,1,-5,0, 4,1,-3,0, 3,1,-1,0, 3,1,1,0, 5,1,3,0, 6,1,5,0, 3,5,7,0, 6,2,39,0, 4,5,43,0, 4,6,75,0, 5,7,139,0, 5,8,267,0, 6,8,523,0, 7,9,779,0, 6,11,1291,0, 9,32,-32,1, 9,32,3339,2, 2,0,0,3);
        Table10 = Lines(7,4,-21,0, 8,0,-5,0, 7,0,-4,0, 5,0,-3,0, 2,2,-2,0, 5,0,2,0, 6,0,3,0, 7,0,4,0, 8,0,5,0, 2,6,6,0, 5,5,70,0, 6,5,102,0, 6,6,134,0, 6,7,198,0, 6,8,326,0, 6,9,582,0, 6,10,1094,0, 7,11,2118,0, 8,32,-22,1, 8,32,4166,2, 2,0,0,3);
        Table11 = Lines(1,0,1,0, 2,1,2,0, 4,0,4,0, 4,1,5,0, 5,1,7,0, 5,2,9,0, 6,2,13,0, 7,2,17,0, 7,3,21,0, 7,4,29,0, 7,5,45,0, 7,6,77,0, 7,32,141,2);
        Table12 = Lines(1,0,1,0, 2,0,2,0, 3,1,3,0, 5,0,5,0, 5,1,6,0, 6,1,8,0, 7,0,10,0, 7,1,11,0, 7,2,13,0, 7,3,17,0, 7,4,25,0, 8,5,41,0, 8,32,73,2);
        Table13 = Lines(1,0,1,0, 3,0,2,0, 4,0,3,0, 5,0,4,0, 4,1,5,0, 3,3,7,0, 6,1,15,0, 6,2,17,0, 6,3,21,0, 6,4,29,0, 6,5,45,0, 7,6,77,0, 7,32,141,2);
        Table14 = Lines(3,0,-2,0, 3,0,-1,0, 1,0,0,0, 3,0,1,0, 3,0,2,0);
        Table15 = Lines(7,4,-24,0, 6,2,-8,0, 5,1,-4,0, 4,0,-2,0, 3,0,-1,0, 1,0,0,0, 3,0,1,0, 4,0,2,0, 5,1,3,0, 6,2,5,0, 7,4,9,0, 7,32,-25,1, 7,32,25,2);
    }

    /// <summary>
    /// Groups a flat list of values into lines of four.
    /// </summary>
    private static int[][] Lines(params int[] values)
    {
        int[][] lines = new int[values.Length / 4][];
        for (int i = 0; i < lines.Length; i++)
        {
            lines[i] = new int[] { values[4 * i], values[4 * i + 1], values[4 * i + 2], values[4 * i + 3] };
        }
        return lines;
    }
}
