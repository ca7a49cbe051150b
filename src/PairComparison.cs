/// <summary>
/// Comparison delegate over a left and a right value of separate types, returning an int.
/// </summary>
internal delegate int PairComparison<TLeft, TRight>(TLeft left, TRight right);
