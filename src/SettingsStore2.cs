/*
 * SettingsStore2: a settings store (text metrics of a TextElement, settings of a Session or
 * XmlEmitter, owner of an ItemBatch); held only, no member is read.
 */
internal sealed class SettingsStore2
{
}
