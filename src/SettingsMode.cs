/*
 * SettingsMode: the mode that DefaultSettings keeps. Its constructor sets None, the only value
 * this code names.
 */
internal enum SettingsMode
{
	None
}
