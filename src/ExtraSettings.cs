/*
 * Internal per-options settings object (HtmlToPdfOptions.GetExtraSettings); nothing in the
 * library sets or reads any of its values yet.
 */
internal sealed class ExtraSettings
{
}
