/// <summary>
/// Font table base whose subclasses report their size as an unsigned int.
/// </summary>
internal abstract class SizedTableBase : FontTableBase
{
	internal abstract uint GetSize();
}
