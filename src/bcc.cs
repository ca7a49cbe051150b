/*
 * bcc: the state held by StreamCipher (state). No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class bcc
{
}
