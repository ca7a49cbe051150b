internal sealed partial class ParameterRecord
{
    private string name;
    private bool enabled;
    private int value;

    /// <summary>
    /// Each argument goes to the Assign overload picked by its static type: string, bool, then int.
    /// </summary>
    internal ParameterRecord(string name, bool enabled, int value)
    {
        Assign(name);
        Assign(enabled);
        Assign(value);
    }

    private void Assign(string value)
    {
        name = value;
    }

    private void Assign(bool value)
    {
        enabled = value;
    }

    private void Assign(int value)
    {
        this.value = value;
    }
}
