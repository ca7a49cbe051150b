/*
 * Given a non-null session, passes each non-null child from GetPageAnnotation(i) to AddAnnotation
 * while noView is raised, then calls UpdateIsLoaded with the session.
 */
using System;

internal sealed partial class ChildLayout : ContentResourceMap
{
	PageSession session;
	bool flag;

	internal ChildLayout(PageSession session)
	{
		if (session == null)
		{
			throw new ArgumentException(StringLookup.sfz(-1029327701));
		}
		this.session = session;
		// A null session throws ArgumentException, not ArgumentNullException; the count is read
		// only once, before the loop starts.
		for (int i = 0, count = this.session.GetAnnotations().Count; i < count; i++)
		{
			Annotation child = GetPageAnnotation(i);
			if (child != null)
			{
				child.noView = true;
				AddAnnotation(child);
				// Lowered afterwards whatever it was before; if the call throws, noView stays
				// true.
				child.noView = false;
			}
		}
		UpdateIsLoaded(this.session);
	}

	/// <summary>
	/// The page's annotation at the index.
	/// </summary>
	private Annotation GetPageAnnotation(int index)
	{
		return session.GetAnnotations()[index];
	}

	/// <summary>
	/// Adds an annotation to the collection and ties it to the page.
	/// </summary>
	private void AddAnnotation(Annotation annotation)
	{
		annotation.source = session;
		GetItems().Add(annotation);
	}

	/// <summary>
	/// Marks the collection loaded when it holds every annotation of the page.
	/// </summary>
	private void UpdateIsLoaded(PageSession page)
	{
		IsLoaded = GetCount() == page.GetAnnotations().Count;
	}
}
