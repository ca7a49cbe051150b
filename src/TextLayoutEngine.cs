/*
 * Font object that carries a family name, per-character widths, a text encoding and a set of
 * integer tables for codes, glyphs, widths, ascent, descent and kerning. Both constructors reset
 * the metrics first. The public one then loads the metrics; the internal one instead configures
 * layout from its flag.
 */
using System.Collections.Generic;
using System.Text;
using System.Diagnostics.CodeAnalysis;

internal sealed partial class TextLayoutEngine : FontBase
{
    public TextLayoutEngine(FontFamilyName c, float x, FontStyleFlags @as) : base(x, @as)
    {
        this.fontFamily = c;
        this.ResetMetrics();
        this.LoadMetrics();
    }
    internal TextLayoutEngine(FontFamilyName c, float x, FontStyleFlags @as, bool by) : base(x, @as)
    {
        this.fontFamily = c;
        this.ResetMetrics();
        this.ConfigureLayout(by);
    }
    /// <summary>
    /// Keyed by char, so each character has at most one width.
    /// </summary>
    internal Dictionary<char, float> CharWidths = new Dictionary<char, float>();
    private FontFamilyName fontFamily;
    internal Encoding TextEncoding;
    private List<int> usedCodes = new List<int>();
    private PropertyBag properties = new PropertyBag();
    /// <summary>
    /// Maps codes to names; codesByName holds the reverse direction.
    /// </summary>
    private Dictionary<int, string> namesByCode;
    private Dictionary<string, int> codesByName;
    private int[] codeTable;
    private string primaryName;
    private string secondaryName;
    private int[] glyphTable;
    private int[] widthTable;
    private int[] ascentTable;
    private int[] descentTable;
    private int[] kernTable;
    private int[] offsetTable;
    private int[] lengthTable;
    private int[] flagTable;
    private int[] indexTable;
    public TextLayoutEngine(FontFamilyName c, float x) : this(c, x, FontStyleFlags.Regular)
    {
    }
    /// <summary>
    /// The installed font whose widths stand in for this standard font's, or null when none of the
    /// metric-compatible families is installed.
    /// </summary>
    internal FontMetrics Substitute;
    /// <summary>
    /// Installed families with the widths of Helvetica, Times and Courier, best match first;
    /// Symbol and ZapfDingbats take the widths of the first sans family found.
    /// </summary>
    private static readonly string[][] substituteFamilies = new string[][]
    {
        new string[] { "Liberation Mono", "Cousine", "Courier New", "DejaVu Sans Mono" },
        new string[] { "Liberation Sans", "Arimo", "Arial", "Helvetica", "DejaVu Sans" },
        new string[] { "Liberation Serif", "Tinos", "Times New Roman", "DejaVu Serif" },
        new string[] { "DejaVu Sans", "Liberation Sans" },
        new string[] { "DejaVu Sans", "Liberation Sans" }
    };
    private void ResetMetrics()
    {
        CharWidths.Clear();
        Substitute = null;
    }
    /// <summary>
    /// Finds the metric-compatible installed font for the family and style; the widths are read
    /// from it per character as text is measured.
    /// </summary>
    private void LoadMetrics()
    {
        foreach (string family in substituteFamilies[(int)fontFamily])
        {
            Substitute = FontCatalog.Find(family, GetStyle() & (FontStyleFlags.Bold | FontStyleFlags.Italic));
            if (Substitute != null)
                break;
        }
    }
    /// <summary>
    /// With the flag set the metrics are loaded now; without it they stay reset.
    /// </summary>
    private void ConfigureLayout(bool by)
    {
        if (by)
            this.LoadMetrics();
    }
    internal FontFamilyName GetFamily()
    {
        return fontFamily;
    }
    /// <summary>
    /// The standard PDF name of the font: family, then Bold and Oblique or Italic.
    /// </summary>
    internal override string GetName()
    {
        bool bold = (GetStyle() & FontStyleFlags.Bold) != 0, italic = (GetStyle() & FontStyleFlags.Italic) != 0;
        switch (fontFamily)
        {
            case FontFamilyName.Courier:
            case FontFamilyName.Helvetica:
                string suffix = (bold ? "Bold" : "") + (italic ? "Oblique" : "");
                return fontFamily.ToString() + (suffix.Length > 0 ? "-" + suffix : "");
            case FontFamilyName.TimesRoman:
                return bold || italic ? "Times-" + (bold ? "Bold" : "") + (italic ? "Italic" : "") : "Times-Roman";
            default:
                return fontFamily.ToString();
        }
    }
    /// <summary>
    /// Courier is fixed at 600 by the format; the other widths come from the substitute font and
    /// are remembered per character. Without a substitute every character is half an em.
    /// </summary>
    internal override float GetCharWidth(char c)
    {
        if (fontFamily == FontFamilyName.Courier)
            return 600f;
        float width;
        if (!CharWidths.TryGetValue(c, out width))
        {
            width = Substitute != null ? Substitute.GetWidth(c) : 500f;
            CharWidths[c] = width;
        }
        return width;
    }
    internal override int GetAscent()
    {
        return Substitute != null ? Substitute.ToThousandths(Substitute.Ascent) : 750;
    }
    internal override int GetDescent()
    {
        return Substitute != null ? Substitute.ToThousandths(Substitute.Descent) : -250;
    }
    /// <summary>
    /// The text as the font's bytes: each character encoded with the font's encoding, one char per
    /// byte, as a PDF string holds it.
    /// </summary>
    internal string ConfigureLayout(string text, Encoding encoding)
    {
        byte[] bytes = encoding.GetBytes(text);
        char[] chars = new char[bytes.Length];
        for (int i = 0; i < bytes.Length; i++)
            chars[i] = (char)bytes[i];
        return new string(chars);
    }
    /// <summary>
    /// The text for a standard font without its own encoding: one byte per character, characters
    /// outside Latin-1 replaced.
    /// </summary>
    internal static string ConfigureLayout(string text)
    {
        char[] chars = text.ToCharArray();
        for (int i = 0; i < chars.Length; i++)
            if (chars[i] > '\u00ff')
                chars[i] = '?';
        return new string(chars);
    }
}
