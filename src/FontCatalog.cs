/*
 * The installed fonts of this machine. On first use it scans the usual font folders of the
 * platform (the Windows fonts folders; /Library/Fonts and the user's Library/Fonts on macOS; the
 * share/fonts folders and the user's font folders elsewhere) for TrueType and OpenType files and
 * reads each font's family and style names. The inn overloads list the families, tell whether a
 * family is installed and load a font file's bytes; Find returns the metrics of the font that best
 * matches a family and a style.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

internal static class FontCatalog
{
	private static readonly object syncRoot = new object();

	private static List<Entry> installed;

	private static readonly Dictionary<string, FontMetrics> loaded = new Dictionary<string, FontMetrics>();

	/// <summary>
	/// The family names of all installed fonts, sorted and without repeats.
	/// </summary>
	internal static IReadOnlyList<string> inn(PdfExportOptions options)
	{
		return GetInstalled().Select(f => f.FamilyName).Distinct(StringComparer.OrdinalIgnoreCase)
			.OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToList();
	}

	/// <summary>
	/// True when a font of the family is installed; names are compared without regard to case.
	/// </summary>
	internal static bool inn(string familyName, PdfExportOptions options)
	{
		return familyName != null && GetInstalled().Any(f => string.Equals(f.FamilyName, familyName, StringComparison.OrdinalIgnoreCase));
	}

	/// <summary>
	/// The bytes of the font file that best matches the family and style; null when the family is
	/// not installed.
	/// </summary>
	internal static byte[] inn(string familyName, FontStyleFlags style, PdfExportOptions options)
	{
		FontMetrics font = Find(familyName, style);
		return font == null ? null : font.Data;
	}

	/// <summary>
	/// The installed font of the family whose bold and italic bits best match the style: an exact
	/// match first, then one with the same boldness, then any font of the family.
	/// </summary>
	internal static FontMetrics Find(string familyName, FontStyleFlags style)
	{
		if (familyName == null)
			return null;
		bool bold = (style & FontStyleFlags.Bold) != 0, italic = (style & FontStyleFlags.Italic) != 0;
		Entry entry = GetInstalled().Where(f => string.Equals(f.FamilyName, familyName, StringComparison.OrdinalIgnoreCase))
			.OrderBy(f => (f.IsBold == bold ? 0 : 2) + (f.IsItalic == italic ? 0 : 1))
			.ThenBy(f => Math.Abs(f.Weight - (bold ? 700 : 400))).FirstOrDefault();
		if (entry == null)
			return null;
		string key = entry.FilePath + "#" + entry.Offset;
		lock (syncRoot)
		{
			FontMetrics font;
			if (!loaded.TryGetValue(key, out font))
			{
				font = FontMetrics.Read(File.ReadAllBytes(entry.FilePath), entry.Offset);
				loaded[key] = font;
			}
			return font;
		}
	}

	private static List<Entry> GetInstalled()
	{
		lock (syncRoot)
		{
			if (installed == null)
			{
				List<Entry> fonts = new List<Entry>();
				foreach (string folder in GetFontFolders().Distinct())
				{
					if (!Directory.Exists(folder))
						continue;
					string[] files;
					try
					{
						files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
					}
					catch (Exception)
					{
						continue;
					}
					foreach (string file in files)
					{
						string extension = Path.GetExtension(file).ToLowerInvariant();
						if (extension != ".ttf" && extension != ".otf" && extension != ".ttc")
							continue;
						try
						{
							byte[] data = File.ReadAllBytes(file);
							foreach (uint offset in FontMetrics.GetFontOffsets(data))
							{
								FontMetrics font = FontMetrics.Read(data, offset, false);
								if (font != null)
									fonts.Add(new Entry { FilePath = file, Offset = offset, FamilyName = font.FamilyName, IsBold = font.IsBold, IsItalic = font.IsItalic, Weight = font.Weight });
							}
						}
						catch (IOException)
						{
						}
						catch (UnauthorizedAccessException)
						{
						}
					}
				}
				installed = fonts;
			}
			return installed;
		}
	}

	private static IEnumerable<string> GetFontFolders()
	{
		string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
		if (Environment.OSVersion.Platform == PlatformID.Win32NT)
		{
			yield return Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
			yield return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft", "Windows", "Fonts");
			yield break;
		}
		yield return "/Library/Fonts";
		yield return "/System/Library/Fonts";
		yield return "/usr/share/fonts";
		yield return "/usr/local/share/fonts";
		if (!string.IsNullOrEmpty(home))
		{
			yield return Path.Combine(home, "Library", "Fonts");
			yield return Path.Combine(home, ".fonts");
			yield return Path.Combine(home, ".local", "share", "fonts");
		}
	}

	/// <summary>
	/// Where an installed font is and the names and style bits it is found by; the file is read
	/// again when the font is used.
	/// </summary>
	private sealed class Entry
	{
		public string FilePath;
		public uint Offset;
		public string FamilyName;
		public bool IsBold;
		public bool IsItalic;
		public int Weight;
	}
}
