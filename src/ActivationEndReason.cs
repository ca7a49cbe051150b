/// <summary>
/// Reasons activation ends: page close, page invisible, or explicit deactivation.
/// </summary>
internal enum ActivationEndReason
{
	PageClose,
	PageInvisible,
	ExplicitDeactivation
}
