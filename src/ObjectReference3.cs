/// <summary>
/// A reference to a pdf object by its number and state.
/// </summary>
internal sealed partial class ObjectReference3
{
    private ushort number;
    private ObjectState state;

    public ObjectReference3(ushort number)
    {
        // With the single-argument form, the state stays ObjectState.Undefined until it is set
        // some other way.
        Value(number);
        Value(ObjectState.Undefined);
    }

    public ObjectReference3(ushort number, ObjectState state)
    {
        Value(number);
        Value(state);
    }

    public override string ToString()
    {
        // The object number and the state are filled into a looked-up format string.
        string format = StringLookup.Get(-1029575654);
        object objectNumber = Value();
        return string.Format(format, objectNumber, GetState());
    }

    /// <summary>
    /// The object number.
    /// </summary>
    internal ushort Value()
    {
        return number;
    }

    internal void Value(ushort value)
    {
        number = value;
    }

    internal void Value(ObjectState value)
    {
        state = value;
    }

    internal ObjectState GetState()
    {
        return state;
    }
}
