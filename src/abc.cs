/*
 * abc: the state of an ObjectBuffer, which starts at its default value (held only; no member is
 * read).
 */
internal struct abc
{
}
