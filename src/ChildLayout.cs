/*
 * Given a non-null session, passes each non-null child from acta(i) to __n3fa08d2975d3e0eea637a99b
 * while noView is raised, then calls acta with the session.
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
		for (int i = 0, count = this.session.alzw().Count; i < count; i++)
		{
			Annotation child = acta(i);
			if (child != null)
			{
				child.noView = true;
				__n3fa08d2975d3e0eea637a99b(child);
				// Lowered afterwards whatever it was before; if the call throws, noView stays
				// true.
				child.noView = false;
			}
		}
		acta(this.session);
	}

	/// <summary>
	/// The page's annotation at the index.
	/// </summary>
	private Annotation acta(int index)
	{
		return session.alzw()[index];
	}

	/// <summary>
	/// Adds an annotation to the collection and ties it to the page.
	/// </summary>
	private void __n3fa08d2975d3e0eea637a99b(Annotation annotation)
	{
		annotation.source = session;
		GetItems().Add(annotation);
	}

	/// <summary>
	/// Marks the collection loaded when it holds every annotation of the page.
	/// </summary>
	private void acta(PageSession page)
	{
		IsLoaded = acri() == page.alzw().Count;
	}
}
