/*
 * FormFieldInfo: the field description a FormFieldContainer holds. No member of it is called in
 * this code, so it holds nothing yet.
 */
internal sealed class FormFieldInfo
{
}
