/*
 * Scope: a scope of the TemplateEngine (the global one and those opened over it); held only, no
 * member is read.
 */
internal sealed class Scope
{
}
