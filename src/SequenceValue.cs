/*
 * SequenceValue: an ASN.1 SEQUENCE built from values given at once (an array or a collection).
 */

/// <summary>
/// SEQUENCE made from a list of values.
/// </summary>
internal sealed class SequenceValue : NodeList
{
	internal SequenceValue(params IdentifiedValue[] values)
	{
		GetItems().AddRange(values);
	}

	internal SequenceValue(ObjectCollection values)
	{
		foreach (object value in values)
		{
			GetItems().Add(value);
		}
	}
}
