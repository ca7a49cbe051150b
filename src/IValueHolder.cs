/// <summary>
/// Holder whose GetValue returns a bool and whose SetValue takes any object.
/// </summary>
internal interface IValueHolder
{
	bool GetValue();

	void SetValue(object value);
}
