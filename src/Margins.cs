/*
 * Stores four integer margins in the order left, top, right, bottom, exactly as passed to the
 * constructor; no value is checked, so negative or zero margins are kept unchanged.
 */
using System.Runtime.CompilerServices;

internal sealed class Margins
{
	/// <summary>
	/// Initializes a new instance of the Margins class.
	/// </summary>
	/// <param name="left">The first value.</param>
	/// <param name="top">The second value.</param>
	/// <param name="right">The third value.</param>
	/// <param name="bottom">The fourth value.</param>
	public Margins(int left, int top, int right, int bottom)
	{
		this.left = left;
		this.top = top;
		this.right = right;
		this.bottom = bottom;
	}

	private int left;

	private int top;

	private int right;

	private int bottom;
}
