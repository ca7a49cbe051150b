/*
 * Base of stream and range decoders.
 */

/// <summary>
/// Base of stream and range decoders.
/// </summary>
internal abstract class DecoderBase
{
}
