/*
 * Stores a random source and a limit after checking that the source is not null and that the limit
 * is at least 1.
 */
using System;

internal class ItemLimit
{
	internal ItemLimit(SecureRandom random, int limit)
	{
		if (random == null)
		{
			throw new ArgumentNullException(StringLookup.Get(-1029530397));
		}
		if (limit < 1)
		{
			throw new ArgumentException(StringLookup.Get(-1029530388));
		}
		this.random = random;
		this.limit = limit;
	}

	private SecureRandom random;

	private int limit;
}
