/// <summary>
/// Static tables filled once at type load. Only odd indices 1, 3, 5 and 7 get entries, each a pair
/// of big numbers with a matching signed-digit weight array. Even slots stay null, as does index 8,
/// which exists only in the nine-slot pair tables because the weight tables have eight. The two
/// tables share their first components and mostly differ in the sign of the second. For example, at
/// index 3 FirstTable holds (-3, -1) and SecondTable holds (-3, 1), both with weights {-1, 0, 1}.
/// At index 7 the weights differ in their last digit.
/// </summary>
internal sealed class PairTables
{
	static PairTables()
	{
		PairTables.FirstTable[1] = new MapPair(ArbitraryPrecisionInteger.One, ArbitraryPrecisionInteger.Zero);
		PairTables.FirstWeights[1] = new sbyte[] { 1 };
		PairTables.FirstTable[3] = new MapPair(PairTables.MinusThree, PairTables.MinusOne);
		PairTables.FirstWeights[3] = new sbyte[] { -1, 0, 1 };
		PairTables.FirstTable[5] = new MapPair(PairTables.MinusOne, PairTables.MinusOne);
		PairTables.FirstWeights[5] = new sbyte[] { 1, 0, 1 };
		PairTables.FirstTable[7] = new MapPair(ArbitraryPrecisionInteger.One, PairTables.MinusOne);
		PairTables.FirstWeights[7] = new sbyte[] { -1, 0, 0, 1 };
		PairTables.SecondTable[1] = new MapPair(ArbitraryPrecisionInteger.One, ArbitraryPrecisionInteger.Zero);
		PairTables.SecondWeights[1] = new sbyte[] { 1 };
		PairTables.SecondTable[3] = new MapPair(PairTables.MinusThree, ArbitraryPrecisionInteger.One);
		PairTables.SecondWeights[3] = new sbyte[] { -1, 0, 1 };
		PairTables.SecondTable[5] = new MapPair(PairTables.MinusOne, ArbitraryPrecisionInteger.One);
		PairTables.SecondWeights[5] = new sbyte[] { 1, 0, 1 };
		PairTables.SecondTable[7] = new MapPair(ArbitraryPrecisionInteger.One, ArbitraryPrecisionInteger.One);
		PairTables.SecondWeights[7] = new sbyte[] { -1, 0, 0, -1 };
	}

	private static readonly ArbitraryPrecisionInteger MinusOne = ArbitraryPrecisionInteger.One.Negate();

	private static readonly ArbitraryPrecisionInteger MinusTwo = ArbitraryPrecisionInteger.Two.Negate();

	private static readonly ArbitraryPrecisionInteger MinusThree = ArbitraryPrecisionInteger.Three.Negate();

	private static readonly ArbitraryPrecisionInteger Four = ArbitraryPrecisionInteger.ValueOf(4L);

	public static readonly MapPair[] FirstTable = new MapPair[9];

	public static readonly sbyte[][] FirstWeights = new sbyte[8][];

	public static readonly MapPair[] SecondTable = new MapPair[9];

	public static readonly sbyte[][] SecondWeights = new sbyte[8][];
}
