/*
 * Holds a seed computed once, when the type is first used, from the current clock ticks plus the
 * system tick count.
 */
using System;

internal sealed class RandomSeedSource
{
	internal static long Seed = DateTime.Now.Ticks + Environment.TickCount;
}
