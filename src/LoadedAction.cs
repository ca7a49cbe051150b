/*
 * LoadedAction: an action read from a document (one of a form field's widget actions), kept as
 * the dictionary it was read from.
 */
/// <summary>
/// An action read from a document.
/// </summary>
internal sealed class LoadedAction : ElementBase
{
	private readonly PropertyBag dictionary;

	internal LoadedAction(PropertyBag dictionary)
	{
		this.dictionary = dictionary;
	}
}
