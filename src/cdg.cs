/*
 * cdg: the abstract base of the sources a ConfigSource is built over (LineTextSource, and
 * RenderContext5 through its base). ConfigSource only keeps it and reads no member of it yet, so
 * it holds none.
 */
internal abstract class cdg
{
}
