/*
 * StyleConfig: the configuration of a StyleState (held only; no member is read).
 */
internal sealed class StyleConfig
{
}
