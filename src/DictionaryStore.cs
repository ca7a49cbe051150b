using System.Collections.Generic;

internal sealed partial class DictionaryStore : ForwardingNode, INodeStore
{
    private byte _kind;
    private StoreKind _storeKind;
    private Dictionary<int, object> _entries;

    /// <summary>
    /// Marks the store active at once; _entries is not created here and stays null.
    /// </summary>
    internal DictionaryStore(IEquationContext context)
        : base(context)
    {
        SetActive(true);
    }

    /// <summary>
    /// Sets or clears the active bit (bit 0) of _kind.
    /// </summary>
    private void SetActive(bool active)
    {
        _kind = (byte)(active ? _kind | 1 : _kind & ~1);
    }
}
