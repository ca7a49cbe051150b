/*
 * TextShaper: the text shaper that PatternColorSpace keeps in a field. No member of it is called in this
 * code and nothing assigns it, so it holds nothing yet.
 */
internal sealed class TextShaper
{
}
