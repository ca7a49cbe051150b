internal sealed partial class NumericValue : NodeValue
{
    private int intValue;
    
    private float floatValue;
    
    private bool isInteger;
    
    private bool isReal;
    
    private RegistrationState state;
    
    private bool isParsed;
    
    private int precision;
    
    private long longValue;
    
    /// <summary>
    /// index starts at -1, not 0.
    /// </summary>
    private int index = -1;
    internal NumericValue(int num)
    {
        rsh(num);
    }
    internal NumericValue(long num)
    {
        rsh(num);
    }
    internal NumericValue(float num)
    {
        rsh(num);
    }
    internal NumericValue(double num)
    {
        // The double is narrowed to float first, so extra precision is lost and values beyond
        // float range become infinity.
        rsh((float)num);
    }
}
