/*
 * The style a Drawable keeps in its field `style`. No code kept reads or sets it, so the type has
 * no members yet.
 */
internal sealed class bnt
{
}
