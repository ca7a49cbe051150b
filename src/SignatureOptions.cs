/*
 * Signature settings holder. The hash algorithm starts as SignatureHashAlgorithm.SHA256, and the enabled and locked
 * flags start off.
 */
#pragma warning disable CS1591

internal sealed class SignatureOptions
{
    private SignatureHashAlgorithm hashAlgorithm = SignatureHashAlgorithm.SHA256;
    private bwc settings;
    private bool isEnabled = false;
    private SignatureField field;
    private bool isLocked = false;
    internal SignatureOptions()
    {
    }
}
