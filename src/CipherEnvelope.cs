/*
 * Holds key material, three cipher choices and a flag for document encryption. The constructor is
 * private and the class is sealed, so only code inside the class can create an instance, and every
 * field is fixed once the constructor sets it.
 */
using System.Security.Cryptography;

internal sealed class CipherEnvelope
{
    private static readonly byte[] DefaultKey = new byte[32];

    private readonly byte[] keyMaterial;
    private readonly CipherKind firstCipher;
    private readonly CipherKind secondCipher;
    private readonly CipherKind thirdCipher;
    private readonly bool flag;

    private CipherEnvelope(byte[] keyMaterial, CipherKind firstCipher, CipherKind secondCipher, CipherKind thirdCipher, bool flag)
    {
        this.keyMaterial = keyMaterial;
        this.firstCipher = firstCipher;
        this.secondCipher = secondCipher;
        this.thirdCipher = thirdCipher;
        this.flag = flag;
    }

    /// <summary>
    /// None is zero, so a CipherKind field that was never assigned reads as no cipher.
    /// </summary>
    private enum CipherKind
    {
        None = 0,
        Rc4,
        Aes128,
        Aes256
    }
}
