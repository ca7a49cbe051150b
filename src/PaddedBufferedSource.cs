/// <summary>
/// Buffers a stream source for an encoder, using a buffer sized to one source block with its
/// position starting at 0.
/// </summary>
internal sealed class PaddedBufferedSource : BufferedBlockCipher
{
   private IEncoder encoder;

   internal PaddedBufferedSource(IStreamEncoder source, IEncoder encoder)
   {
      this.Source = source;
      this.encoder = encoder;
      this.Buffer = new byte[source.GetBlockSize()];
      this.BufferPosition = 0;
   }
}
