/*
 * Settings cache with a static instance field and instanceLock for shared access. Each instance
 * holds text layers keyed by string, load, dirty and enabled flags, and a locale that starts
 * empty.
 */
using System.Collections.Generic;

#region SettingsCache class
internal sealed class SettingsCache
{
	#region private static fields
	private static SettingsCache instance;

	private static object instanceLock = new object();
	#endregion private static fields

	private bool isLoaded;

	private object syncRoot = new object();

	internal System.Collections.Generic.Dictionary<string, TextLayer> entries;

	private bool isDirty;

	internal bool isEnabled;

	internal string locale = string.Empty;

	#region ctors
	public SettingsCache()
	{
	}
	#endregion ctors
}
#endregion SettingsCache class
