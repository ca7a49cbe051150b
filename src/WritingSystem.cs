/// <summary>
/// Writing systems: Roman 0, Japanese 1, Chinese 2.
/// </summary>
internal enum WritingSystem
{
	Roman,
	Japanese,
	Chinese
}
