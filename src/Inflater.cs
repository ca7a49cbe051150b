/*
 * Holds the state of a DEFLATE decoder: an output window, a bit reader, the current mode, counters
 * for the dynamic block header, the length and distance in progress, and the code trees. The
 * static constructor fills the fixed DEFLATE tables once. The instance constructor allocates the
 * window, the input reader and the code-length arrays and then calls Reset.
 */
using SkiaSharp;
internal sealed partial class Inflater
{
    /// <summary>
    /// Decodes a raw DEFLATE stream in pieces as its compressed input arrives. Inflate first copies
    /// out bytes already decoded in the window, then calls Decode to move a resumable state machine
    /// forward: the block header bits, then a stored block, a dynamic block's code-length header,
    /// or Huffman-coded data. When a read finds too few bits, the method returns without losing
    /// progress, because the state and counters stay in fields until the next call. Callers
    /// construct the inflater (which resets it), hand in bytes with SetInput, and call Inflate
    /// again, giving more input whenever it returns short and IsFinished is false.
    /// </summary>
    private InflaterWindow window;
    private InflaterBitInput input;

    /// <summary>
    /// Holds the BFINAL bit of the current block; 1 marks the last block, which sets finished when
    /// it ends.
    /// </summary>
    private int mode;

    private IDeflateFormatReader header;
    private byte[] buffer = new byte[4];

    private int literalCount;

    private int distanceCount;

    private int codeLengthCount;

    private int codeIndex;

    /// <summary>
    /// The total number of code lengths a dynamic header gives for both trees, literalCount plus
    /// distanceCount.
    /// </summary>
    private int repeatCount;

    /// <summary>
    /// The last code-length symbol read. It is kept so that its extra bits can still be read on a
    /// later call if the input runs out between the symbol and its bits.
    /// </summary>
    private int repeatValue;

    private int length;

    private int distance;

    private int neededBits;

    /// <summary>
    /// Bytes of the current stored block not yet copied into the window.
    /// </summary>
    private int remaining;
    private HuffmanTree codeLengthTree;

    private DeflateBlockType blockDecoder;

    private byte[] codeLengths;

    private byte[] codeLengthCodeLengths;
    private static readonly byte[] lengthExtraBits;

    private static readonly int[] lengthBase;

    private static readonly int[] distanceBase;

    private static readonly byte[] codeLengthOrder;

    private static readonly byte[] reversedBits;

    private HuffmanTree literalTree;

    private HuffmanTree distanceTree;

    /// <summary>
    /// Where Decode resumes. Range checks such as state &lt; DecodeTop rely on the order of the
    /// InflateState values.
    /// </summary>
    private InflateState state;

    private bool finished;
    internal Inflater()
    {
        this.window = new InflaterWindow();
        this.input = new InflaterBitInput();
        // Sized for the largest header: 31 + 257 = 288 literal lengths plus 31 + 1 = 32 distance
        // lengths, 320 in all.
        this.codeLengths = new byte[320];
        // 19 entries, one for each slot in codeLengthOrder.
        this.codeLengthCodeLengths = new byte[19];
        // Sets the state to expect a block header; the window and the bit input need no reset
        // here.
        this.Reset();
    }

    static Inflater()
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

    /// <summary>
    /// Starts a new raw DEFLATE stream at its first block header.
    /// </summary>
    internal void Reset()
    {
        // Only the block state restarts here; bytes held in the window or the bit input are left
        // as they are.
        this.state = InflateState.ReadingBFinal;
        this.finished = false;
    }

    /// <summary>
    /// Hands in the next compressed bytes. Call it when Inflate returns less than asked for and
    /// IsFinished is false.
    /// </summary>
    internal void SetInput(byte[] data, int offset, int count) => this.input.SetInput(data, offset, count);

    /// <summary>
    /// True once the final block has ended.
    /// </summary>
    internal bool IsFinished() => this.finished;

    /// <summary>
    /// Decompresses into output up to count bytes and returns how many it wrote; fewer means it
    /// needs more input or the data has ended.
    /// </summary>
    internal int Inflate(byte[] output, int offset, int count)
    {
        int total = 0;
        do
        {
            // Draining the window first frees room, since DecodeBlock stops while 258 or fewer
            // bytes are free.
            int copied = this.window.CopyTo(output, offset, count);
            offset += copied;
            count -= copied;
            total += copied;
            if (count == 0)
            {
                break;
            }
        }
        while (!this.finished && this.Decode());
        return total;
    }

    /// <summary>
    /// Runs the decoder until the window fills, a block ends or the input runs out; false when
    /// it stopped for want of input.
    /// </summary>
    private bool Decode()
    {
        if (this.state == InflateState.ReadingBFinal)
        {
            int last = this.input.GetBits(1);
            if (last < 0)
            {
                return false;
            }
            // The block's header is read in two steps, so that a call cut short after BFINAL
            // resumes at BTYPE.
            this.mode = last;
            this.state = InflateState.ReadingBType;
        }
        if (this.state == InflateState.ReadingBType)
        {
            int type = this.input.GetBits(2);
            if (type < 0)
            {
                return false;
            }
            // BTYPE 3 matches no case and is rejected as invalid data.
            this.blockDecoder = (DeflateBlockType)type;
            switch (this.blockDecoder)
            {
                case DeflateBlockType.Dynamic:
                    this.state = InflateState.ReadingNLCodes;
                    break;
                case DeflateBlockType.Static:
                    // A fixed-code block has no distance tree; FLength reads its distance codes as
                    // five raw bits.
                    this.literalTree = HuffmanTree.StaticLiteralTree;
                    this.state = InflateState.DecodeTop;
                    break;
                case DeflateBlockType.Uncompressed:
                    this.state = InflateState.UnCompressedAligning;
                    break;
                default:
                    throw new System.IO.InvalidDataException();
            }
        }
        bool endOfBlock = false;
        bool result;
        if (this.blockDecoder == DeflateBlockType.Uncompressed)
        {
            result = this.DecodeStored(out endOfBlock);
        }
        else if (this.state < InflateState.DecodeTop)
        {
            // Header states come before DecodeTop, so this branch runs until both trees are built,
            // and decoding continues on the next Decode call.
            result = this.DecodeDynamicHeader();
        }
        else
        {
            result = this.DecodeBlock(out endOfBlock);
        }
        // After a block that is not final, the next Decode reads a new header. After the final
        // one, finished stops the loop in Inflate.
        if (endOfBlock)
        {
            this.state = InflateState.ReadingBFinal;
            if (this.mode == 1)
            {
                this.state = InflateState.Done;
                this.finished = true;
            }
        }
        return result;
    }

    private bool DecodeStored(out bool endOfBlock)
    {
        endOfBlock = false;
        if (this.state == InflateState.UnCompressedAligning)
        {
            this.input.SkipToByteBoundary();
            this.state = InflateState.UnCompressedByte1;
        }
        // LEN and NLEN, two bytes each, kept in buffer while they arrive.
        while (this.state >= InflateState.UnCompressedByte1 && this.state <= InflateState.UnCompressedByte4)
        {
            int value = this.input.GetBits(8);
            if (value < 0)
            {
                return false;
            }
            // Relies on the four UnCompressedByte states being consecutive, so each one indexes
            // its own byte in buffer.
            this.buffer[this.state - InflateState.UnCompressedByte1] = (byte)value;
            this.state++;
            if (this.state == InflateState.DecodeUnCompressedBytes)
            {
                // LEN is little-endian and NLEN must be its ones' complement. For example, LEN 5
                // arrives as 05 00 and NLEN as FA FF.
                int len = this.buffer[0] | (this.buffer[1] << 8);
                if (len != (~(this.buffer[2] | (this.buffer[3] << 8)) & 0xFFFF))
                {
                    throw new System.IO.InvalidDataException();
                }
                this.remaining = len;
            }
        }
        // Copies as many stored bytes as both the input and the free window allow.
        this.remaining -= this.window.CopyFrom(this.input, this.remaining);
        if (this.remaining == 0)
        {
            endOfBlock = true;
            return true;
        }
        // True when the window is full, so Inflate drains it and calls again. False means the
        // input ran out mid-block.
        return this.window.FreeBytes() == 0;
    }

    private bool DecodeDynamicHeader()
    {
        switch (this.state)
        {
            case InflateState.ReadingNLCodes:
            {
                int n = this.input.GetBits(5);
                if (n < 0)
                {
                    return false;
                }
                // The 5-bit field gives 257–288 literal/length codes.
                this.literalCount = n + 257;
                this.state = InflateState.ReadingNDCodes;
                goto case InflateState.ReadingNDCodes;
            }
            case InflateState.ReadingNDCodes:
            {
                int n = this.input.GetBits(5);
                if (n < 0)
                {
                    return false;
                }
                // The 5-bit field gives 1–32 distance codes.
                this.distanceCount = n + 1;
                this.state = InflateState.ReadingNCLCodes;
                goto case InflateState.ReadingNCLCodes;
            }
            case InflateState.ReadingNCLCodes:
            {
                int n = this.input.GetBits(4);
                if (n < 0)
                {
                    return false;
                }
                // The 4-bit field gives 4–19 code-length code lengths.
                this.codeLengthCount = n + 4;
                this.codeIndex = 0;
                this.state = InflateState.ReadingCLCodes;
                goto case InflateState.ReadingCLCodes;
            }
            case InflateState.ReadingCLCodes:
                while (this.codeIndex < this.codeLengthCount)
                {
                    int n = this.input.GetBits(3);
                    if (n < 0)
                    {
                        return false;
                    }
                    // Lengths arrive in codeLengthOrder but are stored by symbol, so the third
                    // value read lands at index 18.
                    this.codeLengthCodeLengths[codeLengthOrder[this.codeIndex++]] = (byte)n;
                }
                // Symbols the header did not list get length 0; this also clears values left from
                // an earlier dynamic block in the reused array.
                for (int i = this.codeLengthCount; i < codeLengthOrder.Length; i++)
                {
                    this.codeLengthCodeLengths[codeLengthOrder[i]] = 0;
                }
                this.codeLengthTree = new HuffmanTree(this.codeLengthCodeLengths);
                // Literal and distance lengths form one sequence, so a repeat may run from the
                // literal part into the distance part.
                this.repeatCount = this.literalCount + this.distanceCount;
                this.codeIndex = 0;
                this.state = InflateState.ReadingTCBefore;
                goto case InflateState.ReadingTCBefore;
            case InflateState.ReadingTCBefore:
            case InflateState.ReadingTCAfter:
                while (this.codeIndex < this.repeatCount)
                {
                    // ReadingTCAfter means the symbol is already in repeatValue and only its extra
                    // bits are still owed.
                    if (this.state == InflateState.ReadingTCBefore)
                    {
                        int symbol = this.codeLengthTree.GetNextSymbol(this.input);
                        if (symbol < 0)
                        {
                            return false;
                        }
                        this.repeatValue = symbol;
                        this.state = InflateState.ReadingTCAfter;
                    }
                    if (this.repeatValue < 16)
                    {
                        this.codeLengths[this.codeIndex++] = (byte)this.repeatValue;
                    }
                    else
                    {
                        // 16 repeats the previous length 3-6 times, 17 and 18 write 3-10 and
                        // 11-138 zeros.
                        int extra = this.repeatValue == 16 ? 2 : this.repeatValue == 17 ? 3 : 7;
                        int n = this.input.GetBits(extra);
                        if (n < 0)
                        {
                            return false;
                        }
                        // For example, symbol 18 with n = 127 writes 11 + 127 = 138 zeros, and
                        // symbol 16 with n = 0 repeats the previous length 3 times.
                        int times = (this.repeatValue == 18 ? 11 : 3) + n;
                        // A 16 with nothing before it has no length to copy, and no repeat may run
                        // past the total count.
                        if (this.repeatValue == 16 && this.codeIndex == 0 || this.codeIndex + times > this.repeatCount)
                        {
                            throw new System.IO.InvalidDataException();
                        }
                        byte value = this.repeatValue == 16 ? this.codeLengths[this.codeIndex - 1] : (byte)0;
                        while (times-- > 0)
                        {
                            this.codeLengths[this.codeIndex++] = value;
                        }
                    }
                    this.state = InflateState.ReadingTCBefore;
                }
                // Splits the combined sequence: the first literalCount entries feed the literal
                // tree and the next distanceCount entries feed the distance tree.
                byte[] literalLengths = new byte[this.literalCount];
                byte[] distanceLengths = new byte[this.distanceCount];
                System.Array.Copy(this.codeLengths, literalLengths, this.literalCount);
                System.Array.Copy(this.codeLengths, this.literalCount, distanceLengths, 0, this.distanceCount);
                this.literalTree = new HuffmanTree(literalLengths);
                this.distanceTree = new HuffmanTree(distanceLengths);
                this.state = InflateState.DecodeTop;
                return true;
            default:
                throw new System.IO.InvalidDataException();
        }
    }

    private bool DecodeBlock(out bool endOfBlock)
    {
        endOfBlock = false;
        // A match writes at most 258 bytes, so decoding stops while that much room is left.
        while (this.window.FreeBytes() > 258)
        {
            switch (this.state)
            {
                case InflateState.DecodeTop:
                {
                    // Symbols 0–255 are literal bytes, 256 ends the block, and 257–285 start a
                    // match.
                    int symbol = this.literalTree.GetNextSymbol(this.input);
                    if (symbol < 0)
                    {
                        return false;
                    }
                    if (symbol < 256)
                    {
                        this.window.Write((byte)symbol);
                        continue;
                    }
                    if (symbol == 256)
                    {
                        endOfBlock = true;
                        return true;
                    }
                    if (symbol > 285)
                    {
                        throw new System.IO.InvalidDataException();
                    }
                    // The length index goes from 0 to 28 and is reused for both lengthExtraBits
                    // and lengthBase.
                    this.length = symbol - 257;
                    this.state = InflateState.ILength;
                    goto case InflateState.ILength;
                }
                case InflateState.ILength:
                {
                    int n = this.input.GetBits(lengthExtraBits[this.length]);
                    if (n < 0)
                    {
                        return false;
                    }
                    // For example, symbol 266 gives index 9; with one extra bit equal to 1, the
                    // length is 13 + 1 = 14.
                    this.length = lengthBase[this.length] + n;
                    this.state = InflateState.FLength;
                    goto case InflateState.FLength;
                }
                case InflateState.FLength:
                {
                    // The fixed code writes distance codes as five bits, highest bit first.
                    int code = this.blockDecoder == DeflateBlockType.Static ? this.input.GetBits(5) : this.distanceTree.GetNextSymbol(this.input);
                    if (code < 0)
                    {
                        return false;
                    }
                    this.distance = this.blockDecoder == DeflateBlockType.Static ? reversedBits[code] : code;
                    // Distance codes 30 and 31 have no base (the table holds 0 for them), so they
                    // are rejected.
                    if (this.distance > 29)
                    {
                        throw new System.IO.InvalidDataException();
                    }
                    this.state = InflateState.DCode;
                    goto case InflateState.DCode;
                }
                case InflateState.DCode:
                {
                    // Codes 0–3 take no extra bits; from code 4 on, each pair adds a bit. For
                    // example, code 6 takes (6 - 2) >> 1 = 2 bits over base 9, covering 9–12.
                    this.neededBits = this.distance < 4 ? 0 : (this.distance - 2) >> 1;
                    int n = this.input.GetBits(this.neededBits);
                    if (n < 0)
                    {
                        return false;
                    }
                    // The window index wraps modulo 32768, so a distance reaching back before
                    // position continues from the end of the buffer.
                    this.window.WriteMatch(this.length, distanceBase[this.distance] + n);
                    // Setting the state before the loop re-checks free space means a later call
                    // starts at the next symbol, not in the middle of the match.
                    this.state = InflateState.DecodeTop;
                    break;
                }
                default:
                    throw new System.IO.InvalidDataException();
            }
        }
        return true;
    }
}
