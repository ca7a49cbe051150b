/*
 * nc: the settings bag that NodeSettingsBase creates with new(). No member of it is called in this code,
 * so it holds nothing yet.
 */
internal sealed class nc
{
}
