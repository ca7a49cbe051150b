/*
 * axr: the base of ScriptContext. ScriptContext calls BuildStore to build its Root store from a property
 * dictionary: every entry is kept in the store's Handlers under its key's text.
 */
internal abstract class axr
{
	internal NamedObjectStore BuildStore(PropertyBag bag)
	{
		NamedObjectStore store = new NamedObjectStore();
		foreach (System.Collections.Generic.KeyValuePair<NormalizedString, NodeValue> entry in bag.GetEntries())
		{
			store.Handlers[entry.Key.GetName()] = entry.Value;
		}
		return store;
	}
}
