/// <summary>
/// Holds four margins, a padding, a BitMatrix and two helpers created with each instance; the
/// constructor only forwards the context to aew.
/// </summary>
internal sealed class Processor : aew
{
	internal Processor(SourceContext context)
		: base(context)
	{
	}

	private int marginLeft;

	private int marginTop;

	private int marginRight;

	private int marginBottom;

	private int padding;

	private BitMatrix matrix;

	private LookupTable3 lookup = new LookupTable3();

	private ass helper = new ass();
}
