/*
 * Holds two integers fixed at construction and passes the owner argument straight to the bdt base.
 */
using System.Runtime.CompilerServices;

internal sealed class PairRecord : bdt
{
	private int first;

	private int second;

	internal PairRecord(pc owner, int firstValue, int secondValue)
		: base(owner)
	{
		first = firstValue;
		second = secondValue;
	}
}
