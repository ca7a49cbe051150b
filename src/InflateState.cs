/// <summary>
/// States of a streaming inflate decoder, from reading the header through block decoding,
/// stored-block bytes and the footer states to Done; ReadingBFinal is 2 and UnCompressedAligning is
/// 15, which fixes every later value.
/// </summary>
internal enum InflateState
{
	ReadingHeader,
	ReadingBFinal = 2,
	ReadingBType,
	ReadingNLCodes,
	ReadingNDCodes,
	ReadingNCLCodes,
	ReadingCLCodes,
	ReadingTCBefore,
	ReadingTCAfter,
	DecodeTop,
	ILength,
	FLength,
	DCode,
	UnCompressedAligning = 15,
	UnCompressedByte1,
	UnCompressedByte2,
	UnCompressedByte3,
	UnCompressedByte4,
	DecodeUnCompressedBytes,
	SRFooter,
	RFooter,
	VFooter,
	Done
}
