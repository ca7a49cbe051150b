/*
 * axr: the base of ScriptContext. ScriptContext calls amfn to build its Root store from a property
 * dictionary: every entry is kept in the store's Handlers under its key's text.
 */
internal abstract class axr
{
	internal NamedObjectStore amfn(PropertyBag bag)
	{
		NamedObjectStore store = new NamedObjectStore();
		foreach (System.Collections.Generic.KeyValuePair<NormalizedString, NodeValue> entry in bag.akos())
		{
			store.Handlers[entry.Key.nxf()] = entry.Value;
		}
		return store;
	}
}
