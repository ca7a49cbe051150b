/// <summary>
/// List control field with complex-script and editable switches, each raising a change notification
/// when set.
/// </summary>
internal sealed class TextFieldWidget : ItemListControl
{
    private bool editable;

    /// <summary>
    /// Gets and sets whether the field displays with complex script text layout.
    /// </summary>
    public bool ComplexScript
    {
        get
        {
            return GetComplexScript();
        }
        set
        {
            SetComplexScript(value);
            NotifyChanged(StringLookup.Get(-1029601313));
        }
    }

    /// <summary>
    /// Gets and sets whether the field can be edited.
    /// </summary>
    public bool Editable
    {
        get
        {
            return editable;
        }
        set
        {
            // The Edit bit changes only when the value actually changes, and the OR and AND-NOT
            // leave all other field flags intact. The notification below is raised even when the
            // value is unchanged.
            if (editable != value)
            {
                editable = value;
                if (editable)
                    SetFieldFlags(GetFieldFlags() | FieldFlags.Edit);
                else
                    SetFieldFlags(GetFieldFlags() & ~FieldFlags.Edit);
            }
            NotifyChanged(StringLookup.Get(-1029601622));
        }
    }
}
