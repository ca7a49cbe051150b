internal abstract partial class ConverterBase
{
    private readonly Position _position;
    private static ConversionTable _firstTable;
    private static ConversionTable _secondTable;

    public abstract object Convert(StreamWrapper stream);

    /// <summary>
    /// Builds both shared tables once for the type, the first before the second, before any
    /// instance exists.
    /// </summary>
    static ConverterBase()
    {
        InitializeFirstTable();
        InitializeSecondTable();
    }

    /// <summary>
    /// The bytes are widened to int for Position.
    /// </summary>
    public ConverterBase(byte major, byte minor)
    {
        _position = new Position(major, minor);
    }

    private static void InitializeFirstTable()
    {
        _firstTable = new ConversionTable();
    }

    private static void InitializeSecondTable()
    {
        _secondTable = new ConversionTable();
    }
}
