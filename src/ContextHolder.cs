/*
 * Holds the dictionary an AnnotationBuilder found under its context entry.
 */
internal sealed class ContextHolder
{
	private PropertyBag dictionary;

	internal ContextHolder(PropertyBag bag)
	{
		dictionary = bag;
	}
}
