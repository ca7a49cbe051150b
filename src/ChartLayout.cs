/*
 * ChartLayout: the layout of a ChartStyles state (held only; no member is read).
 */
internal sealed class ChartLayout
{
}
