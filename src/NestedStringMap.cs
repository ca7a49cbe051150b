/*
 * A string-to-string dictionary that also keeps a reference to a parent map; the constructor
 * accepts null for the parent.
 */
using System.Collections.Generic;

#region NestedStringMap class
internal sealed class NestedStringMap : System.Collections.Generic.Dictionary<string, string>
{
	#region private variables
	private NestedStringMap parent;
	#endregion private variables

	#region ctors
	public NestedStringMap(NestedStringMap parentMap)
	{
		parent = parentMap;
	}
	#endregion ctors
}
#endregion NestedStringMap class
