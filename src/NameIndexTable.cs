/*
 * Named table mapping int keys to int indexes.
 */
using System.Collections.Generic;

internal sealed class NameIndexTable
{
	private string tableName;

	private Dictionary<int, int> indexMap;
}
