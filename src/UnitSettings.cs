/// <summary>
/// Holds an integer value with a units-per-point factor preset to 12700.
/// </summary>
internal sealed class UnitSettings
{
    private int _value;
    private int _unitsPerPoint = 12700;

    public UnitSettings()
    {
    }
}
