internal sealed partial class ListFieldOption : ColumnSpecBase {
    /// <summary>
    /// Revision numbering starts at 1.
    /// </summary>
    private int revision = 1;

    private int count;

    private string title = string.Empty;

    internal PdfFormFieldBase Content;

    internal int PageIndex = -1;

    private string subject = string.Empty;

    private ValueList values = new ValueList();

    /// <summary>
    /// Passes the title and subject fields, already set by their initialisers, so both constructors
    /// go through Initialize.
    /// </summary>
    public ListFieldOption() {
        Initialize(title, subject);
    }

    public ListFieldOption(string titleText, string subjectText) {
        Initialize(titleText, subjectText);
    }

    /// <summary>
    /// Keeps the two texts and puts them, in that order, into the item's array.
    /// </summary>
    private void Initialize(string titleText, string subjectText) {
        title = titleText;
        subject = subjectText;
        values.Add(new EncodedText(titleText));
        values.Add(new EncodedText(subjectText));
    }

    /// <summary>
    /// The item's value, the first text of its array (the one a field's /V takes).
    /// </summary>
    internal string GetValue() {
        return title;
    }

    internal void SetValue(string value) {
        title = value;
        values[0] = new EncodedText(value);
    }

    /// <summary>
    /// The item's second text, the one it is shown with.
    /// </summary>
    internal string GetDisplayText() {
        return subject;
    }
}
