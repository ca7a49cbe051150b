/*
 * A standard CJK font: one of the predefined Chinese, Japanese and Korean fonts that viewers
 * supply, written as a composite font with a Unicode CMap and never embedded. Ideographs, kana,
 * hangul and full-width forms are one em wide, all other characters half an em.
 */
internal sealed partial class LabelBlock : FontBase
{
    /// <summary>
    /// Stores the source, then builds the layout before applying defaults.
    /// </summary>
    public LabelBlock(StandardCjkFont c, float x, FontStyleFlags @as) : base(x, @as)
    {
        this.source = c;
        this.BuildLayout();
        this.ApplyDefaults();
    }
    private StandardCjkFont source;
    /// <summary>
    /// Per font, in StandardCjkFont order: base font name, Unicode CMap, character collection ordering,
    /// ascent and descent.
    /// </summary>
    private static readonly object[][] fonts = new object[][]
    {
        new object[] { "HeiseiKakuGo-W5", "UniJIS-UCS2-H", "Japan1", 752, -221 },
        new object[] { "HeiseiMin-W3", "UniJIS-UCS2-H", "Japan1", 723, -241 },
        new object[] { "HYGoThic-Medium", "UniKS-UCS2-H", "Korea1", 880, -120 },
        new object[] { "HYSMyeongJo-Medium", "UniKS-UCS2-H", "Korea1", 880, -120 },
        new object[] { "MHei-Medium", "UniCNS-UCS2-H", "CNS1", 880, -120 },
        new object[] { "MSung-Light", "UniCNS-UCS2-H", "CNS1", 880, -120 },
        new object[] { "STSong-Light", "UniGB-UCS2-H", "GB1", 880, -120 }
    };
    private object[] entry;
    internal string CMapName;
    internal string Ordering;
    /// <summary>
    /// Picks the font's row; a number outside the enum takes the first font.
    /// </summary>
    private void BuildLayout()
    {
        int index = (int)source;
        entry = fonts[index >= 0 && index < fonts.Length ? index : 0];
    }
    private void ApplyDefaults()
    {
        CMapName = (string)entry[1];
        Ordering = (string)entry[2];
    }
    internal StandardCjkFont GetFamily()
    {
        return source;
    }
    internal override string GetName()
    {
        return (string)entry[0];
    }
    internal override float GetCharWidth(char c)
    {
        bool wide = c >= 0x1100 && c <= 0x11FF || c >= 0x2E80 && c <= 0xA4CF || c >= 0xAC00 && c <= 0xD7A3 || c >= 0xF900 && c <= 0xFAFF || c >= 0xFE30 && c <= 0xFE4F || c >= 0xFF00 && c <= 0xFF60 || c >= 0xFFE0 && c <= 0xFFE6;
        return wide ? 1000f : 500f;
    }
    internal override int GetAscent()
    {
        return (int)entry[3];
    }
    internal override int GetDescent()
    {
        return (int)entry[4];
    }
}
