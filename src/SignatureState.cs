/// <summary>
/// Signature status: a signed flag and the MacData that goes with it.
/// </summary>
internal sealed class SignatureState
{
	private bool isSigned;

	private MacData signatureData;
}
