/*
 * Keeps int-keyed tables of names and int-array lists, plus two int sets, for each instance; the
 * static name list is shared by every instance.
 */
using System.Collections.Generic;

internal sealed class SymbolTable2
{
	private readonly Dictionary<int, string> names = new Dictionary<int, string>();

	private readonly Dictionary<int, List<int[]>> ranges = new Dictionary<int, List<int[]>>();

	private readonly HashSet<int> flagged = new HashSet<int>();

	private static readonly List<string> sharedNames = new List<string>();

	private readonly HashSet<int> reserved = new HashSet<int>();

	public SymbolTable2()
	{
	}
}
