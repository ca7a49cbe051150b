/*
 * DecoderTable: the decoder table that StatusDescriptor takes from its render target set. No member
 * of it is used in this code, so it holds nothing yet.
 */
internal sealed class DecoderTable
{
}
