/// <summary>
/// Holds an integer counter that starts at 1.
/// </summary>
internal sealed class CounterSeed : ObjectEnumerable
{
    private int counter = 1;
    public CounterSeed()
    {
    }
}
