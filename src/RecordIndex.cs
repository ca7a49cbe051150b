/*
 * Static store of RecordInfo lists keyed by string, plus a lock object and a location string; each
 * RecordInfo carries name, version, enabled, hidden and priority.
 */
using System.Collections.Generic;

internal static class RecordIndex
{
	private static readonly object syncRoot = new object();

	private static Dictionary<string, List<RecordInfo>> records;

	private static string location;

	internal sealed class RecordInfo
	{
		public string Name;

		public int Version;

		public bool IsEnabled;

		public bool IsHidden;

		public int Priority;
	}

	/// <summary>
	/// Script prefix sent before the custom script: the stored location, or empty while no
	/// records were registered (nothing in the library registers any yet).
	/// </summary>
	internal static string GetScriptPrefix()
	{
		lock (syncRoot)
		{
			return records == null ? string.Empty : location ?? string.Empty;
		}
	}
}
