/*
 * ReviewCollection: the replies to a markup annotation on its page, i.e. the page's annotations
 * whose /IRT entry points at the annotation's dictionary. The review history holds the replies
 * that set a reviewer state (/State); the comments hold the other replies.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Review history or comments of a markup annotation, read from its page.
/// </summary>
internal sealed class ReviewCollection : IEnumerable<Annotation>
{
	private readonly PageSession page;

	private readonly PropertyBag annotation;

	private readonly bool reviews;

	/// <summary>
	/// reviews true selects the state replies, false the comments.
	/// </summary>
	internal ReviewCollection(PageSession page, PropertyBag annotation, bool reviews)
	{
		this.page = page;
		this.annotation = annotation;
		this.reviews = reviews;
	}

	public IEnumerator<Annotation> GetEnumerator()
	{
		if (page == null)
			yield break;
		foreach (Annotation reply in page.children)
		{
			PropertyBag dictionary = reply.GetDictionary();
			if (!ReferenceEquals(PdfReader.Resolve(dictionary.Get("IRT")), annotation))
				continue;
			if (dictionary.ContainsKey("State") == reviews)
				yield return reply;
		}
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
