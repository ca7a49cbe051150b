/*
 * Indexed child that keeps a list of gradient stop arrays.
 */
using System.Collections.Generic;

internal sealed class PageSetCollection : IndexedChild
{
	private List<GradientStop[]> stopSets;
}
