/// <summary>
/// Reader of the wrapper format around DEFLATE data (header and footer). The Inflater is built
/// without one and reads raw DEFLATE data.
/// </summary>
internal interface IDeflateFormatReader
{
}
