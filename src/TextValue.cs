/*
 * Display-named object that holds a string. Null is rejected with ArgumentNullException, while an
 * empty string is accepted.
 */
#pragma warning disable CS1591

internal sealed class TextValue : DisplayNamedObject
{
    private string text;
    internal TextValue(string value)
    {
        if (value == null)
        {
            throw new System.ArgumentNullException(StringLookup.Get(-1029558317));
        }
        text = value;
    }
}
