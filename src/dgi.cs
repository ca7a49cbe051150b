/*
 * dgi: base of the objects of the PostScript-like TemplateEngine (Source.cs); ObjectList is its
 * array type.
 */
internal abstract class dgi
{
}
