/*
 * NoteIcon: the standard icons of a text (note) annotation (/Name). The member name is what is
 * written.
 */
/// <summary>
/// Icon a note annotation is drawn with.
/// </summary>
internal enum NoteIcon
{
	Note,
	Comment,
	Key,
	Help,
	NewParagraph,
	Paragraph,
	Insert
}
