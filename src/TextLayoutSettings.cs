/*
 * TextLayoutSettings: the settings a TextLayoutContext lays text out with (held only; no member is
 * read). LayoutSettings is the EAN barcode symbol, an unrelated class.
 */
internal sealed class TextLayoutSettings
{
}
