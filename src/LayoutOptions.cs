/*
 * Holds layout settings. The constructor sets only primary, enabled and overflow, leaving
 * secondary and tertiary null and width and height at 0.
 */
using System.Runtime.CompilerServices;

internal sealed class LayoutOptions
{
	private dff primary;

	private dff secondary;

	private bvx owner;

	private int count;

	private dff tertiary;

	private bool enabled;

	private bool locked;

	private float width;

	private float height;

	private aoo overflow;

	private ColorFill fill;

	public LayoutOptions()
	{
		primary = new dff();
		enabled = true;
		overflow = aoo.Overlap;
	}
}
