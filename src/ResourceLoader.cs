/// <summary>
/// Abstract loader with overloads taking bytes or names; each instance starts with a default SolidColorBrush
/// node.
/// </summary>
internal abstract class ResourceLoader
{
	private LayoutNode defaultNode = new SolidColorBrush((ColorValue)NodeKey.tfc());

	internal abstract NodeKey Load(byte[] data, int length);

	internal abstract LayoutNode Load(string[] names, NamedObjectStore store);

	internal abstract NodeKey Load(string[] names);
}
