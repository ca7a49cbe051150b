/*
 * Holds a fixed private table of 32 bytes, created once when the class loads.
 */
using System.Runtime.CompilerServices;

internal static class Permutations
{
	private static readonly byte[] Table = new byte[32]
	{
		31, 0, 27, 1, 28, 13, 23, 2, 29, 21,
		19, 14, 24, 16, 3, 7, 30, 26, 12, 22,
		20, 18, 15, 6, 25, 11, 17, 5, 10, 4,
		9, 8
	};
}
