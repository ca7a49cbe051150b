/*
 * ActivationCondition: when an interactive content annotation (3D, rich media) is activated, the counterpart of
 * ActivationEndReason for the start of activation.
 */
/// <summary>
/// Activation condition: on click, when the page opens, or when the page becomes visible.
/// </summary>
internal enum ActivationCondition
{
	Click,
	PageOpen,
	PageVisible
}
