/// <summary>
/// Signature status: a signed flag and the SignatureData that goes with it.
/// </summary>
internal sealed class SignatureState
{
	private bool isSigned;

	private SignatureData signatureData;
}
