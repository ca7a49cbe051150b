/*
 * Static holders: one keeps a shared string comparison delegate, and another pairs a PdfReader
 * with a string-keyed NodeValue map.
 */
using System;
using System.Collections.Generic;

internal static class StringComparers
{
	private static class ComparerHolder
	{
		public static Comparison<string> ordinalComparer;
	}

	private sealed class CacheHolder
	{
		internal PdfReader cacheEntry;

		internal Dictionary<string, NodeValue> cacheMap;
	}
}
