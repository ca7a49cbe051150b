/*
 * Records the local creation time and a looked-up caption, and its constructors just forward font,
 * layout or bounds to the base.
 */
using System;

internal sealed class TimestampedNote : ComponentBase
{
	private DateTime creationDate = DateTime.Now;

	private string caption = StringLookup.Get(-1029565906);

	public TimestampedNote()
	{
	}

	public TimestampedNote(FontBase font)
		: base(font)
	{
	}

	public TimestampedNote(FontBase font, BrushBase layout)
		: base(font, layout)
	{
	}

	public TimestampedNote(FontBase font, Rect bounds)
		: base(font, bounds)
	{
	}
}
