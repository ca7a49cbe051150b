/*
 * ReaderSettings: the settings a DocumentSession is opened with (kept in its `settings` field).
 * DrawingCanvas opens its session with the shared ReaderSettings.Drawing instance; no member of the
 * settings is read in this code, so they hold nothing more yet.
 */
internal sealed class ReaderSettings
{
	/// <summary>The settings of a drawing session over a read-only source.</summary>
	internal static readonly ReaderSettings Drawing = new ReaderSettings();
}
