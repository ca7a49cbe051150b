/// <summary>
/// Holds working state for an aew: counters, a helper, a lookup table, and a BitMatrix array with
/// its count.
/// </summary>
internal sealed class TextLayoutState : aew
{
	private readonly atm helper = new atm();

	private int offset;

	private int count;

	private int position;

	private readonly LookupTable3 lookup = new LookupTable3();

	private BitMatrix[] matrices;

	private int matrixCount;

	public TextLayoutState(SourceContext context) : base(context) {}
}
