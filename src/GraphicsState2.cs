/// <summary>
/// Value snapshot of drawing state: a IntEdgeRect, a BrushInfo, an AffineMatrix and many int fields, all
/// copied together on assignment.
/// </summary>
internal struct GraphicsState2
{
	public IntEdgeRect stateRef;

	public int stateA;

	public int stateB;

	public int stateC;

	public int stateD;

	public BrushInfo stateE;

	public int stateF;

	public int stateG;

	public AffineMatrix stateH;

	public int stateI;

	public int stateJ;

	public int stateK;

	public int stateL;

	public int stateM;

	public uint stateN;

	public int stateO;

	public int stateP;
}
