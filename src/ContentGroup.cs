/*
 * Column-spec subclass that starts with empty cpo and ItemWrapper lists and an index of zero.
 */
using System.Collections.Generic;

internal sealed class ContentGroup : ColumnSpecBase
{
	List<cpo> entries = new List<cpo>();
	List<ItemWrapper> wrappers = new List<ItemWrapper>();

	int index;

	public ContentGroup() : base()
	{
	}
}
