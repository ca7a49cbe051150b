/*
 * Keeps per-instance names and a string-to-byte code map, plus five shared static instances. The
 * static constructor runs amjr, amjw, amjx and amju once, in that order.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal sealed partial class CharacterSet
{
	private string[] names;

	private string name;

	private static CharacterSet setA;

	private static CharacterSet setB;

	private static CharacterSet setC;

	private static CharacterSet setD;

	private static CharacterSet setE;

	private Dictionary<string, byte> codes;

	static CharacterSet()
	{
		amjr();
		amjw();
		amjx();
		amju();
	}
}
