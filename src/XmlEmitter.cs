/// <summary>
/// Holds an XML writer, text, settings, and indent and depth counters that both start at 1.
/// </summary>
internal sealed class XmlEmitter {
	private TextElement text;
	private System.Xml.XmlWriter writer;
	private SettingsStore2 settings;
	internal int Indent = 1;
	internal int Depth = 1;
}
