/*
 * bum: the source held by DateTimeTextBox (source). No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class bum
{
}
