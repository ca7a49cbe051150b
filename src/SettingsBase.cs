/*
 * SettingsBase: base of the settings records (ColumnSettings, DocumentSettings, DefaultSettings);
 * the records hold their own fields.
 */
internal abstract class SettingsBase
{
}
