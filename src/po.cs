/*
 * po: the item KeyPair pairs with an index; KeyPair compares items only through object.Equals, so
 * it holds no members.
 */
internal sealed class po
{
}
