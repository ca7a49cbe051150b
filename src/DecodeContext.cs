/*
 * DecodeContext: what a StreamAnalyzer hands on for decoding one stream: the render target set,
 * the stream dictionary, the bit reader, the analyzer itself, whether packet headers are packed,
 * and the mode read from the header dictionary. Only its constructor is used in this code.
 */
internal sealed class DecodeContext
{
	private readonly RenderTargetSet file;
	private readonly DataDecoder streamDictionary;
	private readonly BitStream streamReader;
	private readonly StreamAnalyzer analyzer;
	private readonly bool packedHeaders;
	private readonly int mode;

	internal DecodeContext(RenderTargetSet file, DataDecoder streamDictionary, BitStream streamReader, StreamAnalyzer analyzer, bool packedHeaders, int mode)
	{
		this.file = file;
		this.streamDictionary = streamDictionary;
		this.streamReader = streamReader;
		this.analyzer = analyzer;
		this.packedHeaders = packedHeaders;
		this.mode = mode;
	}
}
