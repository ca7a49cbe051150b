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
}
