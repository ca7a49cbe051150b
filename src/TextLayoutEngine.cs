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
}
