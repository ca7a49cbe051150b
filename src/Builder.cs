/*
 * Builder<T>: base of the builders of a T (ContentBuilder builds a SourceInfo).
 */
internal abstract class Builder<T>
{
}
