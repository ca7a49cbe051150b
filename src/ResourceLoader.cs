/// <summary>
/// Abstract loader with overloads taking bytes or names; each instance starts with a default SolidColorBrush
/// node.
/// </summary>
internal abstract class ResourceLoader
{
	private BrushBase defaultNode = new SolidColorBrush((ColorValue)NodeKey.Black());

	internal abstract NodeKey Load(byte[] data, int length);

	internal abstract BrushBase Load(string[] names, NamedObjectStore store);

	internal abstract NodeKey Load(string[] names);
}
