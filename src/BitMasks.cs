/*
 * Per-instance fields hold the input bytes, a bit buffer with its count, a window with its
 * position, and an output list. The static tables are shared by all instances and filled once by
 * the static constructor.
 */
using System.Collections.Generic;

internal sealed partial class BitMasks
{
    private static byte[] forwardTable;
    
    private static byte[] reverseTable;
    
    private static int[][] codeTables;
    
    private static int[][] lengthTables;
    
    private static int[] shortShifts;
    
    private static int[] longShifts;
    
    private static int[] masks;
    
    private static int[][] extraTables;
    
    private int bitBuffer;
    
    private int bitCount;
    
    private int bitsPerByte = 8;
    
    private int position;
    
    private List<byte> output = new List<byte>();
    
    private byte[] input;
    
    private byte[] window;
    
    private int windowPosition;
    
    static BitMasks()
    {
        int[] shortValues = new int[]
        {
            3,
            1,
            0
        };
        int[] longValues = new int[]
        {
            4,
            1,
            0
        };
        // masks[n] equals (1 << n) - 1 for n from 0 to 8, so masks[3] = 7 keeps the low three
        // bits.
        int[] maskValues = new int[]
        {
            0,
            1,
            3,
            7,
            15,
            31,
            63,
            127,
            255
        };
        shortShifts = shortValues;
        longShifts = longValues;
        masks = maskValues;
        // The three small arrays are assigned first, and then the five builders run in this fixed
        // order.
        rhf();
        rhg();
        rhh();
        rhi();
        rhe();
    }
    
}
