/*
 * Named objects of a renderer scope, with the handlers registered under names. Moved out of the
 * decompiled Universal file, which is not compiled yet; the handler entries, whose shape is
 * unknown and which are only held, are kept as object.
 */
using System.Collections.Generic;

internal sealed class NamedObjectStore
{
	private Dictionary<string, object> objects;

	internal Dictionary<string, object> Handlers = new Dictionary<string, object>();

	public NamedObjectStore()
	{
		objects = new Dictionary<string, object>();
	}
}
