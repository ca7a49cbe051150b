/// <summary>
/// Holds a name with either a string array or a byte array; each constructor sets only one of them
/// and leaves the other null.
/// </summary>
internal sealed class ResourceEntry2 {
    private string name;
    private string[] values;
    private byte[] bytes;

    public ResourceEntry2(string name, string[] values) {
        this.name = name;
        this.values = values;
    }

    internal ResourceEntry2(string name, byte[] bytes) {
        this.name = name;
        this.bytes = bytes;
    }
}
