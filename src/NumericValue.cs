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
        SetValue(num);
    }
    internal NumericValue(long num)
    {
        SetValue(num);
    }
    internal NumericValue(float num)
    {
        SetValue(num);
    }
    internal NumericValue(double num)
    {
        // The double is narrowed to float first, so extra precision is lost and values beyond
        // float range become infinity.
        SetValue((float)num);
    }
}

/*
 * The PDF number. It is kept as an int, a long or a float, whichever it was built or last set
 * from, with the other two forms derived from it.
 */
internal sealed partial class NumericValue
{
	/// <summary>
	/// Sets an integer number.
	/// </summary>
	internal void SetValue(int num)
	{
		intValue = num;
		longValue = num;
		floatValue = num;
		isInteger = true;
		isReal = false;
	}

	/// <summary>
	/// Sets a long integer number.
	/// </summary>
	internal void SetValue(long num)
	{
		longValue = num;
		intValue = (int)num;
		floatValue = num;
		isInteger = false;
		isReal = false;
	}

	/// <summary>
	/// Sets a real number.
	/// </summary>
	internal void SetValue(float num)
	{
		floatValue = num;
		intValue = (int)num;
		longValue = (long)num;
		isInteger = false;
		isReal = true;
	}

	/// <summary>
	/// The number as a long.
	/// </summary>
	internal long ToInt64()
	{
		return longValue;
	}

	/// <summary>
	/// The number as a float.
	/// </summary>
	internal float ToSingle()
	{
		return floatValue;
	}

	/// <summary>
	/// The number as an int.
	/// </summary>
	internal int ToInt32()
	{
		return intValue;
	}

	/// <summary>
	/// Whether the number is held as an int.
	/// </summary>
	internal bool amid()
	{
		return isInteger;
	}

	/// <summary>
	/// Whether the number is held as a long.
	/// </summary>
	internal bool IsLong()
	{
		return !isInteger && !isReal;
	}

	internal float GetFloat()
	{
		return floatValue;
	}

	internal float FloatValue()
	{
		return floatValue;
	}

	internal float GetValue()
	{
		return floatValue;
	}

	internal int IntValue()
	{
		return intValue;
	}

	internal int GetIntValue()
	{
		return intValue;
	}

	internal int GetInt()
	{
		return intValue;
	}

	/// <summary>
	/// The number in PDF syntax: integers as they are, reals in plain decimal notation with up to
	/// five decimals ("0.5", "-12.25", "3").
	/// </summary>
	public override string ToString()
	{
		if (!isReal)
		{
			return longValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
		return ((decimal)floatValue).ToString("0.#####", System.Globalization.CultureInfo.InvariantCulture);
	}
}
