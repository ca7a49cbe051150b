/*
 * Holds the state of a DEFLATE decoder: an output window, a bit reader, the current mode, counters
 * for the dynamic block header, the length and distance in progress, and the code trees. The
 * static constructor fills the fixed DEFLATE tables once. The instance constructor allocates the
 * window, the input reader and the code-length arrays and then calls Reset.
 */
using SkiaSharp;
internal sealed partial class Deflater
{
    private ChunkBuffer3 window;
    private BitReader2 input;

    private int mode;

    private ceq header;
    private byte[] buffer = new byte[4];

    private int literalCount;

    private int distanceCount;

    private int codeLengthCount;

    private int codeIndex;

    private int repeatCount;

    private int repeatValue;

    private int length;

    private int distance;

    private int neededBits;

    private int remaining;
    private dob codeLengthTree;

    private cdo blockDecoder;

    private byte[] codeLengths;

    private byte[] codeLengthCodeLengths;
    private static readonly byte[] lengthExtraBits;

    private static readonly int[] lengthBase;

    private static readonly int[] distanceBase;

    private static readonly byte[] codeLengthOrder;

    private static readonly byte[] reversedBits;

    private dob literalTree;

    private dob distanceTree;

    private InflateState state = null;

    private bool finished;
    internal Deflater()
    {
        this.window = new ChunkBuffer3();
        this.input = new BitReader2();
        this.codeLengths = new byte[320];
        // 19 entries, one for each slot in codeLengthOrder.
        this.codeLengthCodeLengths = new byte[19];
        this.Reset();
    }

    static Deflater()
    {
        // Extra bits read after each length symbol, indexed like lengthBase: entries 0–7 take
        // none, each later group of four takes one more, and the last entry (base 258) takes none.
        byte[] extraBits = new byte[]
        {
            0,
            0,
            0,
            0,
            0,
            0,
            0,
            0,
            1,
            1,
            1,
            1,
            2,
            2,
            2,
            2,
            3,
            3,
            3,
            3,
            4,
            4,
            4,
            4,
            5,
            5,
            5,
            5,
            0
        };
        // Smallest match length for each length symbol. Example: index 9 has base 13 and 1 extra
        // bit in lengthExtraBits, so it covers lengths 13–14.
        int[] lengths = new int[]
        {
            3,
            4,
            5,
            6,
            7,
            8,
            9,
            10,
            11,
            13,
            15,
            17,
            19,
            23,
            27,
            31,
            35,
            43,
            51,
            59,
            67,
            83,
            99,
            115,
            131,
            163,
            195,
            227,
            258
        };
        // Smallest distance for each distance symbol 0–29, and indices 30 and 31 hold 0. Example:
        // index 4 has base 5 and the next base is 7, so it covers distances 5–6.
        int[] distances = new int[]
        {
            1,
            2,
            3,
            4,
            5,
            7,
            9,
            13,
            17,
            25,
            33,
            49,
            65,
            97,
            129,
            193,
            257,
            385,
            513,
            769,
            1025,
            1537,
            2049,
            3073,
            4097,
            6145,
            8193,
            12289,
            16385,
            24577,
            0,
            0
        };
        lengthExtraBits = extraBits;

        lengthBase = lengths;
        distanceBase = distances;
        // Order in which the 19 code-length code lengths appear in a dynamic block header: the
        // first value read belongs to symbol 16 and the fourth to symbol 0.
        codeLengthOrder = new byte[]
        {
            16,
            17,
            18,
            0,
            8,
            7,
            9,
            6,
            10,
            5,
            11,
            4,
            12,
            3,
            13,
            2,
            14,
            1,
            15
        };
        // Each 5-bit value with its bits reversed, e.g. 1 (00001) becomes 16 (10000) and 3 (00011)
        // becomes 24 (11000).
        reversedBits = new byte[]
        {
            0,
            16,
            8,
            24,
            4,
            20,
            12,
            28,
            2,
            18,
            10,
            26,
            6,
            22,
            14,
            30,
            1,
            17,
            9,
            25,
            5,
            21,
            13,
            29,
            3,
            19,
            11,
            27,
            7,
            23,
            15,
            31
        };
    }
}
