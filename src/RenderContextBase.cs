/*
 * RenderContextBase: the base of RenderContext5. EditableTextLayout hands a RenderContext5 to
 * ConfigSource, which takes a cdg, so this base is a cdg. No caller reads a member of its own yet.
 */
internal abstract class RenderContextBase : cdg
{
}
