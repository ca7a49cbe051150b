/*
 * ListSegment: a run of coverage sets of a by-coverage contextual positioning rule (the glyphs
 * before, in or after its input), as ListWidgetInfo and FontCodeMap keep them.
 */
using System.Collections.Generic;

internal sealed class ListSegment
{
	internal IList<ICollection<int>> Sets = new List<ICollection<int>>();
}
