/// <summary>
/// Reader of the wrapper format around DEFLATE data (header and footer). The Deflater is built
/// without one and reads raw DEFLATE data.
/// </summary>
internal interface IDeflateFormatReader
{
}
