/*
 * XfaCheckButtonField: a check button field of a form's XFA part. Its state is the text of the data node it is
 * bound to (targetNode): the XFA default on value 1 or off value 0.
 */
/// <summary>
/// A check button of the XFA form.
/// </summary>
internal sealed class XfaCheckButtonField : NodeSettingsBase
{
	/// <summary>
	/// Sets the check button's state in its data node and marks the field changed.
	/// </summary>
	internal void SetChecked(bool value)
	{
		if (targetNode != null)
			targetNode.InnerText = value ? "1" : "0";
		isDirty = true;
	}
}
