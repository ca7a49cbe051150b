/*
 * State for AES with a chosen key size. The constructor sizes the key buffer through SetKeySize(size),
 * copies the key in and then runs ExpandKey().
 */
using System;

internal sealed partial class AesKeyExpander
{
    public enum AesKeyLength
    {
        Bits128,
        Bits192,
        Bits256
    }
    
    private int blockWords;
    
    private int keyWords;
    
    private int roundCount;
    
    private byte[] key;
    
    private byte[,] sBox;
    
    private byte[,] inverseSBox;
    
    private byte[,] roundConstants;
    
    private byte[,] keySchedule;
    
    private byte[,] state;
    
    private AesKeyExpander.AesKeyLength keySize;
    
    public AesKeyExpander(AesKeyExpander.AesKeyLength size, byte[] keyBytes)
    {
        keySize = size;
        SetKeySize(size);
        // The length comes from keyWords as set by SetKeySize(size), so that call must come first.
        key = new byte[keyWords * 4];
        // CopyTo throws when keyBytes is longer than the buffer; a shorter key leaves the
        // remaining bytes zero.
        keyBytes.CopyTo(key, 0);
        ExpandKey();
    }
    
    /// <summary>
    /// Sets the sizes of the chosen key: 4 words per block, 4, 6 or 8 key words and 10, 12 or 14
    /// rounds.
    /// </summary>
    private void SetKeySize(AesKeyExpander.AesKeyLength size)
    {
        blockWords = 4;
        keyWords = size == AesKeyLength.Bits128 ? 4 : size == AesKeyLength.Bits192 ? 6 : 8;
        roundCount = keyWords + 6;
    }

    /// <summary>
    /// Builds the S-box and its inverse (16 x 16, indexed by the high and low nibble), the round
    /// constants and the key schedule (one row of four bytes per word), and clears the state.
    /// </summary>
    private void ExpandKey()
    {
        sBox = new byte[16, 16];
        inverseSBox = new byte[16, 16];
        // p runs through every non-zero element of GF(2^8) (times 3 each step) while q runs
        // through their inverses (divided by 3); the S-box value is the affine map of q.
        byte p = 1, q = 1;
        do
        {
            p = (byte)(p ^ (p << 1) ^ ((p & 0x80) != 0 ? 0x1B : 0));
            q ^= (byte)(q << 1);
            q ^= (byte)(q << 2);
            q ^= (byte)(q << 4);
            if ((q & 0x80) != 0)
            {
                q ^= 0x09;
            }
            byte value = (byte)(q ^ Rotate(q, 1) ^ Rotate(q, 2) ^ Rotate(q, 3) ^ Rotate(q, 4) ^ 0x63);
            sBox[p >> 4, p & 15] = value;
            inverseSBox[value >> 4, value & 15] = p;
        }
        while (p != 1);
        sBox[0, 0] = 0x63;
        inverseSBox[6, 3] = 0;
        roundConstants = new byte[11, 4];
        byte constant = 1;
        for (int i = 1; i < 11; i++)
        {
            roundConstants[i, 0] = constant;
            constant = (byte)((constant << 1) ^ ((constant & 0x80) != 0 ? 0x1B : 0));
        }
        keySchedule = new byte[blockWords * (roundCount + 1), 4];
        for (int row = 0; row < keyWords; row++)
        {
            for (int j = 0; j < 4; j++)
            {
                keySchedule[row, j] = key[4 * row + j];
            }
        }
        byte[] temp = new byte[4];
        for (int row = keyWords; row < keySchedule.GetLength(0); row++)
        {
            for (int j = 0; j < 4; j++)
            {
                temp[j] = keySchedule[row - 1, j];
            }
            if (row % keyWords == 0)
            {
                // RotWord, SubWord and the round constant.
                byte first = temp[0];
                temp[0] = temp[1];
                temp[1] = temp[2];
                temp[2] = temp[3];
                temp[3] = first;
                for (int j = 0; j < 4; j++)
                {
                    temp[j] = (byte)(sBox[temp[j] >> 4, temp[j] & 15] ^ roundConstants[row / keyWords, j]);
                }
            }
            else if (keyWords > 6 && row % keyWords == 4)
            {
                for (int j = 0; j < 4; j++)
                {
                    temp[j] = sBox[temp[j] >> 4, temp[j] & 15];
                }
            }
            for (int j = 0; j < 4; j++)
            {
                keySchedule[row, j] = (byte)(keySchedule[row - keyWords, j] ^ temp[j]);
            }
        }
        state = new byte[4, blockWords];
    }

    private static byte Rotate(byte value, int shift) => (byte)((value << shift) | (value >> (8 - shift)));
}
