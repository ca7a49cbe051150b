/// <summary>
/// Builds a one-line text report by placing each value behind a fixed label. It starts with the
/// base values Row, Column and MissingBitPlanes, then adds this class's fields in an order that differs from
/// their declarations. When Samples is not null it appends an opening marker, then each sample
/// behind a separator, then a closing marker. An empty array yields only the two markers, and a
/// null one adds nothing.
/// </summary>
internal sealed class CodedCodeBlock : CodeBlockBase
{
    public int Health;

    public int MaxHealth;

    public int Level;

    public int Experience;

    public int Gold;

    public bool IsAlive;

    public int Kills;

    public int Deaths;

    public int Score;

    public int[] Samples;

    public override string ToString()
    {
        string text = bvj.sfz(-1029674549) + Row.ToString()
            + bvj.sfz(-1029306210) + Column.ToString()
            + bvj.sfz(-1029674526) + MissingBitPlanes.ToString()
            + bvj.sfz(-1029674516) + Gold.ToString()
            + bvj.sfz(-1029674749) + Score.ToString()
            + bvj.sfz(-1029674704) + Kills.ToString()
            + bvj.sfz(-1029674707) + IsAlive.ToString()
            + bvj.sfz(-1029674679) + Health.ToString()
            + bvj.sfz(-1029229528) + MaxHealth.ToString()
            + bvj.sfz(-1029674636) + Level.ToString()
            + bvj.sfz(-1029229455) + Experience.ToString()
            + bvj.sfz(-1029674655) + Deaths.ToString();
        if (Samples != null)
        {
            text += bvj.sfz(-1029674863);
            foreach (int sample in Samples)
            {
                text += bvj.sfz(-1029434832) + sample.ToString();
            }
            text += bvj.sfz(-1029674856);
        }
        return text;
    }
}
