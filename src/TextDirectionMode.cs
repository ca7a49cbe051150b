/*
 * TextDirectionMode: the writing direction of a free text annotation's text.
 */
/// <summary>
/// Direction the text of a free text annotation runs in.
/// </summary>
internal enum TextDirectionMode
{
	LeftToRight,
	RightToLeft
}
