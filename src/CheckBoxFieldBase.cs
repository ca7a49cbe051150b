/*
 * CheckBoxFieldBase: the base of a check box field read from a document (CheckListItem). It keeps the field's
 * widget items, sets the field's own state when the field is merged with its one widget, and
 * reads and writes the mark shape the widgets show (their /MK /CA caption, a ZapfDingbats
 * character).
 */
/// <summary>
/// A button field read from a document.
/// </summary>
internal abstract class CheckBoxFieldBase : WidgetElement
{
	/// <summary>
	/// The ZapfDingbats captions of the mark shapes, in the order of MarkerShape.
	/// </summary>
	private const string Captions = "4l8unH";

	internal CheckBoxFieldBase(PropertyBag dictionary, PdfReader reader) : base(dictionary, reader)
	{
	}

	/// <summary>
	/// The field's widget items (its kids).
	/// </summary>
	public ObjectEnumerable Items { get; internal set; }

	/// <summary>
	/// Whether a field merged with its widget is checked: its /AS names a state other than Off.
	/// </summary>
	internal bool IsChecked()
	{
		NormalizedString state = PdfReader.Resolve(GetFieldDictionary().Get("AS")) as NormalizedString;
		return state != null && state.GetText() != "Off";
	}

	/// <summary>
	/// Checks or clears a field merged with its widget: /V and /AS become the widget's on state
	/// or Off.
	/// </summary>
	internal void SetChecked(bool value)
	{
		string state = value ? OnState(GetFieldDictionary()) : "Off";
		GetFieldDictionary().Set("V", state);
		GetFieldDictionary().Set("AS", state);
	}

	/// <summary>
	/// The mark shape of the (first) widget's caption; a check mark when it has none.
	/// </summary>
	internal MarkerShape GetMarkerShape()
	{
		PropertyBag characteristics = PdfReader.Resolve(GetWidgetDictionary(GetMergedDictionary(), GetReader()).Get("MK")) as PropertyBag;
		EncodedText caption = characteristics == null ? null : PdfReader.Resolve(characteristics.Get("CA")) as EncodedText;
		int index = caption == null || caption.Decode().Length != 1 ? -1 : Captions.IndexOf(caption.Decode()[0]);
		return index < 0 ? MarkerShape.Check : (MarkerShape)index;
	}

	/// <summary>
	/// Sets the caption of every widget of the field to the mark shape's character.
	/// </summary>
	internal void SetMarkerShape(MarkerShape shape)
	{
		ValueList kids = GetKids();
		for (int i = 0; i < (kids == null ? 1 : kids.Count()); i++)
		{
			PropertyBag widget = kids == null ? GetFieldDictionary() : GetReader().ResolveObject(kids[i]) as PropertyBag;
			if (widget == null)
				continue;
			FontRegistry.GetOrAdd(widget, "MK").Set("CA", new EncodedText(Captions[(int)shape].ToString()));
		}
	}

	/// <summary>
	/// The name of a widget's on state: the appearance state (/AP /N) that is not Off; Yes when the
	/// widget has no such appearance.
	/// </summary>
	internal static string OnState(PropertyBag widget)
	{
		PropertyBag appearances = widget == null ? null : PdfReader.Resolve(widget.Get("AP")) as PropertyBag;
		PropertyBag normal = appearances == null ? null : PdfReader.Resolve(appearances.Get("N")) as PropertyBag;
		if (normal != null)
		{
			foreach (NormalizedString state in normal.GetKeys())
			{
				if (state.GetText() != "Off")
					return state.GetText();
			}
		}
		return "Yes";
	}
}
