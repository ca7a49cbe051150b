internal sealed partial class AnimationController : ColorSpaceBase, ColumnSpecBase
{
    private ColorSpaceBase baseSpace;
    
    private byte componentCount;
    
    private byte[] lookup;
    
    private double[] range;
    
    private PdfStreamObject stream = new PdfStreamObject();
    
    /// <summary>
    /// Sets up the stream, fixes componentCount at 3 and attaches OnItemActivated as its handler, and only then
    /// calls SetDefaults, so SetDefaults runs with this state in place.
    /// </summary>
    public AnimationController() : base()
    {
        stream.SetDecoded(true);
        stream.Set(bvj.sfz(-1029361954), new NormalizedString(bvj.sfz(-1029317842)));
        componentCount = 3;
        stream.AddActivatedHandler(new ItemActivatedHandler(OnItemActivated));
        SetDefaults();
    }
    

    /// <summary>
    /// The defaults for componentCount components: the range 0 to 1 for each, and as alternate
    /// the device space with as many components.
    /// </summary>
    private void SetDefaults()
    {
        range = new double[componentCount * 2];
        for (int i = 0; i < componentCount; i++)
            range[2 * i + 1] = 1;
        baseSpace = new RgbConverter(componentCount == 1 ? ColorSpace.GrayScale : componentCount == 4 ? ColorSpace.CMYK : ColorSpace.RGB);
    }

    /// <summary>
    /// Runs before the stream is written: it takes the component count, the range, the alternate
    /// space and the profile bytes.
    /// </summary>
    private void OnItemActivated(object sender, ReportEventArgs e)
    {
        stream.SetValue("N", componentCount);
        ValueList bounds = new ValueList();
        foreach (double value in range)
            bounds.Add(new NumericValue(value));
        stream.Set("Range", bounds);
        RgbConverter device = baseSpace as RgbConverter;
        if (device != null)
            stream.Set("Alternate", new NormalizedString(device.kgb()));
        if (lookup != null)
            stream.SetData(lookup);
    }
}
