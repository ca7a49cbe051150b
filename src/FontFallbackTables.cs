using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using SkiaSharp;

internal static partial class FontFallbackTables
{
  /// <summary>
  /// A thread-safe cache keyed by a name plus two flags, holding raw bytes together with a string.
  /// </summary>
  private static readonly ConcurrentDictionary<(string, bool, bool), (byte[], string)> fontDataCache = new ConcurrentDictionary<(string, bool, bool), (byte[], string)>();
  private static SKTypeface defaultTypeface = null;
  /// <summary>
  /// Typeface lookups ignore case, so different casings of a family name share one entry.
  /// </summary>
  private static readonly ConcurrentDictionary<string, SKTypeface> typefaceCache = new ConcurrentDictionary<string, SKTypeface>(StringComparer.OrdinalIgnoreCase);
  private static readonly string[] defaultFamilies = new string[4]
  {
    "Segoe UI",
    "Arial",
    "Helvetica",
    "Tahoma"
  };
  private static readonly string[] complexScriptFamilies = new string[4]
  {
    "Noto Sans Thai",
    "Noto Sans Devanagari",
    "Noto Sans Arabic",
    "Noto Sans Hebrew"
  };
  private static readonly string[] fallbackFamilies = new string[8]
  {
    "Segoe UI",
    "Yu Gothic UI",
    "Meiryo",
    "Noto Sans CJK SC",
    "Segoe UI",
    "Arial",
    "Noto Sans CJK KR",
    "Tahoma"
  };
  /// <summary>
  /// The name list is built by LoadFontNames on first access of Value and reused afterwards.
  /// </summary>
  internal static readonly Lazy<string[]> fontNames = new Lazy<string[]>(new Func<string[]>(FontFallbackTables.FallbackDelegates.Instance.LoadFontNames));
  internal static readonly HashSet<string> monospaceFamilies;
  internal static readonly HashSet<string> serifFamilies;
  private static readonly string[] preferredFamilies;
  internal static readonly KeyValuePair<ScriptType, string>[] scriptFonts;
  internal static readonly Lazy<KeyValuePair<ScriptType, string>[]> scriptFontNames;

  /// <summary>
  /// Fills the two case-insensitive sets, the preferred list and the script table once per process,
  /// and then sets up the lazy script-name list.
  /// </summary>
  static FontFallbackTables()
  {
    HashSet<string> stringSet1 = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    stringSet1.Add("Noto Sans Devanagari");
    stringSet1.Add("Noto Sans Hebrew");
    stringSet1.Add("Noto Sans Bengali");
    stringSet1.Add("Noto Sans Tamil");
    stringSet1.Add("Noto Sans Telugu");
    stringSet1.Add("Noto Sans Gujarati");
    stringSet1.Add("Noto Sans Gurmukhi");
    stringSet1.Add("Noto Sans Kannada");
    stringSet1.Add("Noto Sans Malayalam");
    stringSet1.Add("Noto Sans Oriya");
    stringSet1.Add("Noto Sans Sinhala");
    stringSet1.Add("Noto Sans Ethiopic");
    stringSet1.Add("Noto Sans Khmer");
    stringSet1.Add("Noto Sans Lao");
    stringSet1.Add("Noto Sans Myanmar");
    stringSet1.Add("Noto Sans Tibetan");
    FontFallbackTables.monospaceFamilies = stringSet1;
    HashSet<string> stringSet2 = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    stringSet2.Add("Segoe UI");
    stringSet2.Add("Helvetica");
    stringSet2.Add("Helvetica Neue");
    stringSet2.Add("Arimo");
    stringSet2.Add("Liberation Sans");
    stringSet2.Add("TeX Gyre Heros");
    stringSet2.Add("Open Sans");
    stringSet2.Add("Source Sans 3");
    stringSet2.Add("Source Sans Pro");
    stringSet2.Add("PT Sans");
    stringSet2.Add("Google Sans");
    stringSet2.Add("Ubuntu");
    stringSet2.Add("Cantarell");
    FontFallbackTables.serifFamilies = stringSet2;
    string[] strArray = new string[9]
    {
      "Open Sans", "Segoe UI", "Helvetica", "Source Sans Pro", "Google Sans", "Segoe UI", "Ubuntu", "Cantarell", "Noto Sans CJK JP"
    };
    FontFallbackTables.preferredFamilies = strArray;
    // The declared size of 45 must equal the number of entries, so adding or removing a mapping
    // also needs this size changed. Several scripts can share one family, as Chinese and Bopomofo
    // do here.
    FontFallbackTables.scriptFonts = new KeyValuePair<ScriptType, string>[45]
    {
      FontFallbackTables.CreateEntry(ScriptType.Japanese, "Noto Sans CJK JP"),
      FontFallbackTables.CreateEntry(ScriptType.Korean, "Noto Sans CJK KR"),
      FontFallbackTables.CreateEntry(ScriptType.Chinese, "Noto Sans CJK TC"),
      FontFallbackTables.CreateEntry(ScriptType.Bopomofo, "Noto Sans CJK TC"),
      FontFallbackTables.CreateEntry(ScriptType.Hindi, "Noto Sans Devanagari"),
      FontFallbackTables.CreateEntry(ScriptType.Arabic, "Noto Sans Arabic"),
      FontFallbackTables.CreateEntry(ScriptType.Hebrew, "Noto Sans Hebrew"),
      FontFallbackTables.CreateEntry(ScriptType.Thai, "Noto Sans Thai"),
      FontFallbackTables.CreateEntry(ScriptType.Tamil, "Noto Sans Tamil"),
      FontFallbackTables.CreateEntry(ScriptType.Bengali, "Noto Sans Bengali"),
      FontFallbackTables.CreateEntry(ScriptType.Telugu, "Noto Sans Telugu"),
      FontFallbackTables.CreateEntry(ScriptType.Gujarati, "Noto Sans Gujarati"),
      FontFallbackTables.CreateEntry(ScriptType.Malayalam, "Noto Sans Malayalam"),
      FontFallbackTables.CreateEntry(ScriptType.Kannada, "Noto Sans Kannada"),
      FontFallbackTables.CreateEntry(ScriptType.Odia, "Noto Sans Oriya"),
      FontFallbackTables.CreateEntry(ScriptType.Gurmukhi, "Noto Sans Gurmukhi"),
      FontFallbackTables.CreateEntry(ScriptType.Sinhala, "Noto Sans Sinhala"),
      FontFallbackTables.CreateEntry(ScriptType.Burmese, "Noto Sans Myanmar"),
      FontFallbackTables.CreateEntry(ScriptType.Khmer, "Noto Sans Khmer"),
      FontFallbackTables.CreateEntry(ScriptType.Lao, "Noto Sans Lao"),
      FontFallbackTables.CreateEntry(ScriptType.Georgian, "Noto Sans Georgian"),
      FontFallbackTables.CreateEntry(ScriptType.Armenian, "Noto Sans Armenian"),
      FontFallbackTables.CreateEntry(ScriptType.Mongolian, "Noto Sans Mongolian"),
      FontFallbackTables.CreateEntry(ScriptType.Tibetan, "Noto Sans Tibetan"),
      FontFallbackTables.CreateEntry(ScriptType.Ethiopic, "Noto Sans Ethiopic"),
      FontFallbackTables.CreateEntry(ScriptType.Syriac, "Noto Sans Syriac"),
      FontFallbackTables.CreateEntry(ScriptType.Vietnamese, "Noto Sans"),
      FontFallbackTables.CreateEntry(ScriptType.Yi, "Noto Sans Yi"),
      FontFallbackTables.CreateEntry(ScriptType.NKo, "Noto Sans NKo"),
      FontFallbackTables.CreateEntry(ScriptType.Thaana, "Noto Sans Thaana"),
      FontFallbackTables.CreateEntry(ScriptType.Cherokee, "Noto Sans Cherokee"),
      FontFallbackTables.CreateEntry(ScriptType.Canadian, "Noto Sans Canadian Aboriginal"),
      FontFallbackTables.CreateEntry(ScriptType.NewTaiLue, "Noto Sans New Tai Lue"),
      FontFallbackTables.CreateEntry(ScriptType.TaiLe, "Noto Sans Tai Le"),
      FontFallbackTables.CreateEntry(ScriptType.PhagsPa, "Noto Sans PhagsPa"),
      FontFallbackTables.CreateEntry(ScriptType.Javanese, "Noto Sans Javanese"),
      FontFallbackTables.CreateEntry(ScriptType.OlChiki, "Noto Sans Ol Chiki"),
      FontFallbackTables.CreateEntry(ScriptType.Osmanya, "Noto Sans Osmanya"),
      FontFallbackTables.CreateEntry(ScriptType.SoraSompeng, "Noto Sans Sora Sompeng"),
      FontFallbackTables.CreateEntry(ScriptType.Tifinagh, "Noto Sans Tifinagh"),
      FontFallbackTables.CreateEntry(ScriptType.Buginese, "Noto Sans Buginese"),
      FontFallbackTables.CreateEntry(ScriptType.Lisu, "Noto Sans Lisu"),
      FontFallbackTables.CreateEntry(ScriptType.Mathematics, "Noto Sans Math"),
      FontFallbackTables.CreateEntry(ScriptType.Symbols, "Noto Sans Symbols"),
      FontFallbackTables.CreateEntry(ScriptType.Emoji, "Noto Color Emoji")
    };
    // Deferred like fontNames; BuildScriptFontNames runs only when Value is first read.
    FontFallbackTables.scriptFontNames = new Lazy<KeyValuePair<ScriptType, string>[]>(new Func<KeyValuePair<ScriptType, string>[]>(FontFallbackTables.FallbackDelegates.Instance.BuildScriptFontNames));
  }

  [Serializable]
  private sealed partial class FallbackDelegates
  {
    public static Func<char, bool> charPredicate;
    public static Func<KeyValuePair<string, SKTypeface>, string> keyValueSelector;
    public static Func<string, string> stringSelector;
    public static Func<string, bool> stringPredicate;
    public static Func<string, string> stringTransform;
    public static Func<string, bool> stringFilter;
    /// <summary>
    /// The single shared instance whose methods back the lazy initializers above.
    /// </summary>
    public static readonly FontFallbackTables.FallbackDelegates Instance = new FontFallbackTables.FallbackDelegates();

    /// <summary>
    /// The family names of the fonts installed on the machine, as the platform's font manager lists them.
    /// </summary>
    public string[] LoadFontNames()
    {
      return SKFontManager.Default.GetFontFamilies();
    }
    /// <summary>
    /// The script fonts whose family is installed on the machine (the family names compared
    /// without regard to case), in the order of scriptFonts.
    /// </summary>
    public KeyValuePair<ScriptType, string>[] BuildScriptFontNames()
    {
      HashSet<string> installed = new HashSet<string>(FontFallbackTables.fontNames.Value, StringComparer.OrdinalIgnoreCase);
      List<KeyValuePair<ScriptType, string>> found = new List<KeyValuePair<ScriptType, string>>();
      foreach (KeyValuePair<ScriptType, string> entry in FontFallbackTables.scriptFonts)
      {
        if (installed.Contains(entry.Value))
          found.Add(entry);
      }
      return found.ToArray();
    }
  }

  /// <summary>
  /// One entry of the script font table: a script and the family that covers it.
  /// </summary>
  private static KeyValuePair<ScriptType, string> CreateEntry(ScriptType script, string family)
  {
    return new KeyValuePair<ScriptType, string>(script, family);
  }

  private sealed class StringCapture
  {
    public string value;
  }

  private sealed class ListCapture
  {
    public List<string> firstList;
    public List<string> secondList;
  }

  private sealed class NameCapture
  {
    public string name;
  }

  private sealed class RangeCapture
  {
    public int start;
    public int end;
    /// <summary>
    /// Besides its start and end, a range points to a NameCapture, which carries its name.
    /// </summary>
    public FontFallbackTables.NameCapture nameHolder;
  }

  private sealed class AssemblyCapture
  {
    public Assembly assembly;
  }

  private sealed class TextCapture
  {
    public string text;
  }
}
