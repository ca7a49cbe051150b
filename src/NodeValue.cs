/*
 * Base of every PDF value: dictionaries (PropertyBag), arrays (ValueList), names
 * (NormalizedString), numbers (NumericValue), strings (EncodedText), booleans (BlobValue), null
 * (EmptyValue) and indirect references (ItemWrapper).
 */

/// <summary>
/// Base of every PDF value.
/// </summary>
internal abstract class NodeValue
{
}
