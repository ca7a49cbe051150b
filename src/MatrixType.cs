/// <summary>
/// Matrix kinds as single bits: Identity 0, Translation 1, Scaling 2, Unknown 4, so Translation |
/// Scaling gives 3.
/// </summary>
internal enum MatrixType
{
	Identity,
	Scaling = 2,
	Translation = 1,
	Unknown = 4
}
