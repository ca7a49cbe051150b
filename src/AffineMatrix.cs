/// <summary>
/// Six-element transformation matrix.
/// </summary>
internal struct AffineMatrix
{
    public float A;
    public float B;
    public float C;
    public float D;
    public float E;
    public float F;

    /// <summary>
    /// Joins A through F in order, with the same lookup string between neighbours and none at the
    /// ends. Each float uses its parameterless ToString, so the current culture chooses the decimal
    /// mark.
    /// </summary>
    public override string ToString()
    {
        return string.Concat(new string[]
        {
            A.ToString(),
            StringLookup.Get(-1029434832),
            B.ToString(),
            StringLookup.Get(-1029434832),
            C.ToString(),
            StringLookup.Get(-1029434832),
            D.ToString(),
            StringLookup.Get(-1029434832),
            E.ToString(),
            StringLookup.Get(-1029434832),
            F.ToString()
        });
    }
}
