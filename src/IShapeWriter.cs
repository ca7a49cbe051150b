/*
 * IShapeWriter: the interface IShapeWriter.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Apply is overloaded for every graphics setting, but Release exists only for pen, brush and path.
/// </summary>
internal interface IShapeWriter
{
    void Apply(PenInfo pen);
    void Apply(BrushInfo brush);
    void Apply(PathInfo path);
    void Apply(GradientInfo gradient);
    void Apply(LineStyle style);
    void Release(PenInfo pen);
    void Release(BrushInfo brush);
    void Release(PathInfo path);
    void Apply(ShadowInfo shadow);
    void Apply(TransformInfo transform);
    void Apply(double value);
}
