/// <summary>
/// Plain record of font attributes: height, width, angles, style flags, byte-sized precision,
/// quality and pitch settings, and a face name, with weight defaulting to FW_NORMAL.
/// </summary>
internal sealed class FontDescriptor {
    public int Height;
    public int Width;
    public int Escapement;
    public int Orientation;

    public bool Italic;
    public bool Underline;
    public bool Strikeout;

    public byte CharSet;
    public byte OutPrecision;
    public byte ClipPrecision;
    public byte Quality;
    public byte PitchAndFamily;

    public string FaceName;

    public FontWeight Weight = FontWeight.FW_NORMAL;
}
