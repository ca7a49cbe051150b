/*
 * SignatureItem: one widget (kid) of a signature field read from a document read from a document: the field it belongs to, its
 * position in the field's kids array and its widget dictionary (null when the kid did not resolve
 * to a dictionary).
 */
/// <summary>
/// A widget of a LoadedSignatureField.
/// </summary>
internal sealed class SignatureItem
{
	private readonly LoadedSignatureField field;

	private readonly int index;

	private readonly PropertyBag dictionary;

	internal SignatureItem(LoadedSignatureField field, int index, PropertyBag dictionary)
	{
		this.field = field;
		this.index = index;
		this.dictionary = dictionary;
	}

	/// <summary>
	/// The widget dictionary.
	/// </summary>
	internal PropertyBag GetDictionary()
	{
		return dictionary;
	}
}
