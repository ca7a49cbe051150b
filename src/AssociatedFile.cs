/*
 * A file attached to a document: its name, bytes, relationship to the document, mime type,
 * description and date, kept by the document engine until the document is written.
 */
using System;

internal sealed class AssociatedFile
{
	internal readonly string Name;

	internal readonly byte[] Data;

	internal readonly FileRelationship Relationship;

	internal readonly string MimeType;

	internal readonly string Description;

	internal readonly DateTime Date;

	internal AssociatedFile(string name, byte[] data, FileRelationship relationship, string mimeType, string description, DateTime date)
	{
		Name = name;
		Data = data;
		Relationship = relationship;
		MimeType = mimeType;
		Description = description;
		Date = date;
	}
}
