/// <summary>
/// Holds layout table parameters: a kind, row, column and depth counts, a mode, and four further
/// integers, all public and mutable. Kind 0 gets one slot in nodes and in counts; every other kind
/// gets four, with inner arrays left null. ToString joins looked-up labels with rows, columns,
/// depth, mode and the four integers in that fixed order, so kind, nodes and counts never appear in
/// the text.
/// </summary>
internal sealed class ParameterTable
{
    public int first;
    public int second;
    public int third;
    public int fourth;
    public int rows;
    public int columns;
    public int depth;
    public int mode;
    public int kind;
    public PositionedBox[][][] nodes;
    public int[] counts;
    public ParameterTable(int tableKind, int rowCount, int columnCount, int depthValue, int modeValue, int firstValue, int secondValue, int thirdValue, int fourthValue)
    {
        kind = tableKind;
        rows = rowCount;
        columns = columnCount;
        depth = depthValue;
        mode = modeValue;
        first = firstValue;
        second = secondValue;
        third = thirdValue;
        fourth = fourthValue;
        if (tableKind == 0)
        {
            nodes = new PositionedBox[1][][];
            counts = new int[1];
            return;
        }
        nodes = new PositionedBox[4][][];
        counts = new int[4];
    }
    public override string ToString()
    {
        string[] parts = new string[16];
        parts[0] = StringLookup.Get(-1029229505);
        parts[1] = rows.ToString();
        parts[2] = StringLookup.Get(-1029673859);
        parts[3] = columns.ToString();
        parts[4] = StringLookup.Get(-1029673879);
        parts[5] = depth.ToString();
        parts[6] = StringLookup.Get(-1029674093);
        parts[7] = mode.ToString();
        parts[8] = StringLookup.Get(-1029570207);
        parts[9] = first.ToString();
        parts[10] = StringLookup.Get(-1029570193);
        parts[11] = second.ToString();
        parts[12] = StringLookup.Get(-1029570403);
        parts[13] = third.ToString();
        parts[14] = StringLookup.Get(-1029570423);
        parts[15] = fourth.ToString();
        return string.Concat(parts);
    }
}
