/*
 * Abstract base holding source and target XML nodes, a parent settings link, name and value keys,
 * five string lists, a settings bag, flags, tag text and style info. The strings start empty, and
 * the lists and bag are created for each instance, so none of them starts null.
 */
using System.Collections.Generic;
using System.Xml;

#pragma warning disable
internal abstract class NodeSettingsBase : LayoutShapeBase
{
	internal XmlNode sourceNode;

	internal string nameKey = string.Empty;

	internal XmlNode targetNode;

	internal NodeSettingsBase parentSettings;

	internal string valueKey = string.Empty;

	internal bool isEnabled;

	internal List<string> itemsFirst = new List<string>();

	internal List<string> itemsSecond = new List<string>();

	internal List<string> itemsThird = new List<string>();

	internal List<string> itemsFourth = new List<string>();

	internal List<string> itemsFifth = new List<string>();

	internal nc settingsBag = new nc();

	internal bool isReadOnly;

	internal string tagText = string.Empty;

	internal LoadedForm styleInfo;

	internal bool isDirty;

	protected NodeSettingsBase()
	{
	}
}
