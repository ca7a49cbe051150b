/// <summary>
/// Base of the buffered ciphers that run an IStreamEncoder over input of any length.
/// </summary>
internal abstract class pu
{
}
