/*
 * cqo: the options an ExtensionSettings keeps beside its page options and page config. No member
 * of it is called in this code, so it holds nothing yet.
 */
internal sealed class cqo
{
}
