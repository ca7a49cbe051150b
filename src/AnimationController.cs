internal sealed partial class AnimationController : ColorSpaceBase, ColumnSpecBase
{
    private ColorSpaceBase baseSpace;
    
    private byte componentCount;
    
    private byte[] lookup;
    
    private double[] range;
    
    private ContentStream2 stream = new ContentStream2();
    
    /// <summary>
    /// Sets up the stream, fixes componentCount at 3 and attaches rku as its handler, and only then
    /// calls amgy, so amgy runs with this state in place.
    /// </summary>
    public AnimationController() : base()
    {
        stream.phb(true);
        stream.lwy(bvj.sfz(-1029361954), (NodeValue)new NormalizedString(bvj.sfz(-1029317842)));
        componentCount = 3;
        stream.lwx(new ItemActivatedHandler(rku));
        amgy();
    }
    
}
