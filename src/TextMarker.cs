/// <summary>
/// Marks a text position with a PackedSize reference, an index, and float x and y coordinates.
/// </summary>
internal struct TextMarker
{
	public PackedSize markerRef;

	public int markerIndex;

	public float markerX;

	public float markerY;
}
