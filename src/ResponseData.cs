/*
 * The block grid the engine reports for protected content in split mode: blocks across, the top
 * offset and the block height, with the protected height. MatchesRequestedBlocks(...) on an instance tells whether
 * that grid already matches the blocks ApiClient asked for, so the output needs no re-cutting.
 */
using System.Collections.Generic;

internal sealed class ResponseData
{
	private readonly int blocks;
	private readonly double top;
	private readonly double height;
	private readonly double protectedHeight;

	private ResponseData(int blocks, double top, double height, double protectedHeight)
	{
		this.blocks = blocks;
		this.top = top;
		this.height = height;
		this.protectedHeight = protectedHeight;
	}

	internal static ResponseData Create(int blocks, double top, double height, double protectedHeight)
	{
		return new ResponseData(blocks, top, height, protectedHeight);
	}

	/// <summary>
	/// True when the engine cut as many blocks as requested, at the requested top margin, each as
	/// high as the page height less both margins (to within half a point).
	/// </summary>
	internal bool MatchesRequestedBlocks(double pageHeight, double marginTop, double marginBottom, List<int> requested)
	{
		return this.blocks == requested.Count
			&& System.Math.Abs(this.top - marginTop) < 0.5
			&& System.Math.Abs(this.height - (pageHeight - marginTop - marginBottom)) < 0.5
			&& this.protectedHeight <= pageHeight * requested.Count;
	}
}
