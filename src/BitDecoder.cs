internal sealed partial class BitDecoder
{
    private sbyte[] table;
    private sbyte current = -1;

    private int position = 0;

    private sbyte[] lengths;

    private sbyte[] codes;

    private sbyte[] symbols;

    private static readonly object syncRoot = new object();

    internal BitDecoder()
    {
        // Reset2 prepares the state at construction, so no separate initialization call is needed
        // before use.
        this.Reset2();
    }

    /// <summary>
    /// Returns to the start state: no current value and position 0.
    /// </summary>
    private void Reset2()
    {
        current = -1;
        position = 0;
    }
}
