/// <summary>
/// Holds a value of a given type read from a data source.
/// </summary>
internal sealed class TypedHolder<T> : IBinarySource
{
    private readonly ValueConverter _converter;
    private T _value;
    private DataSource _source;

    /// <summary>
    /// Every other constructor chains here, so the source is always set before the value or
    /// converter.
    /// </summary>
    public TypedHolder(DataSource source)
    {
        SetSource(source);
    }

    public TypedHolder(DataSource source, ValueConverter converter)
        : this(source)
    {
        _converter = converter;
    }

    public TypedHolder(DataSource source, T value)
        : this(source)
    {
        _value = value;
    }

    public TypedHolder(DataSource source, ValueConverter converter, T value)
        : this(source)
    {
        _value = value;
        _converter = converter;
    }

    public DataSource Read()
    {
        return _source;
    }

    public void SetSource(DataSource source)
    {
        _source = source;
    }

    public T GetValue()
    {
        return _value;
    }

    /// <summary>
    /// When value is already a T, it is stored directly. Otherwise a converter, if present,
    /// supplies the stored result and the method returns true; without one it returns false and
    /// keeps the old value. A null value is never a T, so it goes to the converter or fails.
    /// </summary>
    public bool Read(object value)
    {
        if (value is T)
        {
            _value = (T)value;
            return true;
        }
        if (_converter != null)
        {
            _value = (T)_converter.Convert(typeof(T), value);
            return true;
        }
        return false;
    }
}
