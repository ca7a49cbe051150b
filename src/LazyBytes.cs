/*
 * Stores a byte-producing delegate, which is not called at construction, beside a document
 * reference.
 */
using System;

#pragma warning disable
internal sealed class LazyBytes
{
	private readonly Func<byte[]> loader;

	private LoadedPdfDocument document;

	internal LazyBytes(Func<byte[]> byteLoader)
	{
		loader = byteLoader;
	}
}
