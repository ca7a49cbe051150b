/// <summary>
/// Gives the message's text as one fixed numbered string from StringLookup.
/// </summary>
internal sealed class StatusMessage : MessageBase {
    public override string ToString() {
        return StringLookup.Get(-1029504899);
    }
}
