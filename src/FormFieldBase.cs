/*
 * FormFieldBase: the base class of FormFieldContainer. No member of it is used in this code, so it
 * holds nothing yet.
 */
internal abstract class FormFieldBase
{
}
