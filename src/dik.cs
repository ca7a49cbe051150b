/*
 * dik: the font a TextElement is built with (its source and fallback) and an ItemBatch collects;
 * held only, no member is read.
 */
internal sealed class dik
{
}
