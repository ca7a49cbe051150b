/*
 * dfh: the state SettingsSnapshot creates and keeps (state). No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class dfh
{
}
