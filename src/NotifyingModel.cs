/*
 * Links a list control to a value list and two event handler fields; the constructor only stores
 * the list.
 */
using System;

internal sealed class NotifyingModel : ObjectEnumerable, ColumnSpecBase
{
    private RadioButtonListField list;
    private EventHandler<SelectionEventArgs> selectionChanged;
    private EventHandler<ChangeEventArgs2> changed;
    private ValueList values = new ValueList();

    public NotifyingModel(RadioButtonListField list)
    {
        this.list = list;
    }

    /// <summary>
    /// The radio button at the index.
    /// </summary>
    internal RadioButtonItem this[int index] => (RadioButtonItem)GetItems()[index];
}
