/*
 * Stores one laid-out piece of text: its font descriptor, the string, its position, and its width
 * and height, all set once by the constructor.
 */
using SkiaSharp;

#region TextSegment class
internal sealed class TextSegment
{
	#region private variables
	private FontDescriptor font;

	private string text;

	private FloatPoint position;

	private float width;

	private float height;
	#endregion private variables

	#region ctors
	public TextSegment(FontDescriptor segmentFont, string segmentText, FloatPoint segmentPosition, float segmentWidth, float segmentHeight)
	{
		font = segmentFont;
		text = segmentText;
		position = segmentPosition;
		width = segmentWidth;
		height = segmentHeight;
	}
	#endregion ctors
}
#endregion TextSegment class
