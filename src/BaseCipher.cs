internal abstract partial class BaseCipher
{
    private readonly Bounds2 bounds;
    private static ConversionTable firstTable;
    private static ConversionTable secondTable;
    public abstract object Transform(StreamWrapper input);
    /// <summary>
    /// Fills both shared lookup tables once, before the first instance is built or a static member
    /// is used, so every instance reads tables that are already initialized.
    /// </summary>
    static BaseCipher()
    {
        InitializeFirstTable();
        InitializeSecondTable();
    }
    public BaseCipher(byte first, byte second)
    {
        // Both bytes are widened to int, giving Bounds2 values between 0 and 255.
        bounds = new Bounds2(first, second);
    }

    private static void InitializeFirstTable()
    {
        firstTable = new ConversionTable();
    }

    private static void InitializeSecondTable()
    {
        secondTable = new ConversionTable();
    }
}
