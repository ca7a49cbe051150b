/*
 * Holds per-source state: palette, code tables, filter parameters, raw bytes and a buffer. Two
 * object lists and a lookup table are created per instance, index starts at -1, and both state
 * flags start false.
 */
using System.Collections;
using System.Collections.Generic;

internal sealed class SourceContext
{
	private Palette palette;

	private IList items = new List<object>();

	private byte[] data;

	private CodeTables codeTables;

	private FilterParams filterParams;

	private int index = -1;

	private bool initialized;

	private bool finished;

	private MsbBitBuffer buffer;

	private IList pending = new List<object>();

	private LookupTable3 lookup = new LookupTable3();

	/// <summary>
	/// Initializes a new instance of the SourceContext class.
	/// </summary>
	public SourceContext()
	{
	}
}
