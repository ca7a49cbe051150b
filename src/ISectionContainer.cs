/*
 * A header or footer as the converter uses it: the render items of all its sections are
 * collected before the pages are drawn, then the sections are drawn on each page.
 */
using System.Collections.Generic;

internal interface ISectionContainer
{
	/// <summary>
	/// The render items of every section, in section order.
	/// </summary>
	List<IRenderItem> GetArtifacts();

	/// <summary>
	/// Draws every section on the canvas at the given position, for the page with the given index
	/// out of the given count.
	/// </summary>
	void Draw(IPdfCanvas canvas, float x, float y, int pageIndex, int pageCount, bool isOnOddPage);
}
