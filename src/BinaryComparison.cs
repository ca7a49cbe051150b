/// <summary>
/// Comparison delegate for two values of possibly different types, returning an int.
/// </summary>
internal delegate int BinaryComparison<TLeft, TRight>(TLeft left, TRight right);
