/*
 * ChunkBuffer: the buffer an export context of DocumentLinearizer works on. It keeps the records
 * of the export by name (GetRecords), among them the document's object count the context reads when it
 * is made.
 */
using System.Collections.Generic;

internal sealed class ChunkBuffer
{
	private readonly Dictionary<string, RecordBase> records = new Dictionary<string, RecordBase>();

	/// <summary>
	/// The records of the export, by name.
	/// </summary>
	internal Dictionary<string, RecordBase> GetRecords()
	{
		return records;
	}
}
