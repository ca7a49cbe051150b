/*
 * Marks the classes that stand for a PDF object (mostly a PropertyBag they own): pages,
 * annotations, actions, fonts and the like. It is an interface because several of them also
 * derive from another class.
 */

/// <summary>
/// Marks a class that stands for a PDF object.
/// </summary>
internal interface ColumnSpecBase
{
}
