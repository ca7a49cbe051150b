/*
 * State for AES with a chosen key size. The constructor sizes the key buffer through rqx(size),
 * copies the key in and then runs rqx().
 */
using System;

internal sealed partial class AesKeyExpander
{
    public enum KeySize2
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
    
    private AesKeyExpander.KeySize2 keySize;
    
    public AesKeyExpander(AesKeyExpander.KeySize2 size, byte[] keyBytes)
    {
        keySize = size;
        rqx(size);
        // The length comes from keyWords as set by rqx(size), so that call must come first.
        key = new byte[keyWords * 4];
        // CopyTo throws when keyBytes is longer than the buffer; a shorter key leaves the
        // remaining bytes zero.
        keyBytes.CopyTo(key, 0);
        rqx();
    }
    
}
