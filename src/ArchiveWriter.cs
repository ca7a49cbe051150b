/*
 * Holds archive entries both in a list and in a case-insensitive name map, with compression on at
 * Best level by default, optional password encryption settings and a progress callback. Dispose
 * releases every entry and drops the lookup state.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal sealed partial class ArchiveWriter : IDisposable
{
	public delegate Stream StreamFilter(Stream input);

	public delegate void ProgressCallback(object sender, ArchiveProgressEventArgs args);

	private bool isClosed;

	private List<ArchiveEntry> entries = new List<ArchiveEntry>();

	private bool isModified;

	/// <summary>
	/// Because the map uses OrdinalIgnoreCase, names that differ only in letter case map to the
	/// same key.
	/// </summary>
	private Dictionary<string, ArchiveEntry> entriesByName = new Dictionary<string, ArchiveEntry>(StringComparer.OrdinalIgnoreCase);

	private bool compress = true;

	private DeflateCompressionLevel level = DeflateCompressionLevel.Best;

	private bfi output;

	public StreamFilter filter;

	private bool encrypt;

	private string password;

	private AesKeyInfo keyInfo;

	private bool useExtendedInfo;

	private ProgressCallback progress;

	public ArchiveWriter()
	{
		filter = PassThrough;
	}

	public void Dispose()
	{
		if (entries != null)
		{
			int i = 0;
			int count = entries.Count;
			while (i < count)
			{
				entries[i].Dispose();
				i++;
			}
		}
		if (password != null)
		{
			password = null;
		}
		if (entriesByName != null)
		{
			entriesByName.Clear();
			entriesByName = null;
		}
		progress = null;
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// The default stream filter: entries are written from their input unchanged.
	/// </summary>
	private static Stream PassThrough(Stream input)
	{
		return input;
	}
}
