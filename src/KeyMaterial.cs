/*
 * KeyMaterial: the common base of everything handed to a cipher, signer or digest when it is set
 * up: a key, a key with an IV or a payload, a key with a random source, a public or private key.
 */

/// <summary>
/// Base of the cipher and signer parameters; each kind carries its own fields.
/// </summary>
internal abstract class KeyMaterial
{
}
