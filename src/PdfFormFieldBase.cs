/*
 * PdfFormFieldBase: the base of every form field, both those created on a page (AnnotationWidget,
 * RadioButtonListField) and those read from a document (FormElement). It owns the field dictionary
 * (GetOwnDictionary()), the page the field sits on, the form (Session) that lists it, and the field flags
 * (/Ff); the flag-backed properties ReadOnly, Required and Export, the name entries and the
 * property-changed notification are shared by all fields.
 */
using System.ComponentModel;

/// <summary>
/// Base class of the AcroForm fields.
/// </summary>
internal abstract class PdfFormFieldBase : ColumnSpecBase, INotifyPropertyChanged
{
	private string fieldName;

	private DocumentRenderer page;

	private PropertyBag fieldDictionary = new PropertyBag();

	private string mappingName;

	private string toolTip;

	private bool flatten;

	public event PropertyChangedEventHandler PropertyChanged;

	/// <summary>
	/// A field that is filled in later, from a document's dictionary.
	/// </summary>
	internal PdfFormFieldBase()
	{
	}

	/// <summary>
	/// A new field on the page, named by /T.
	/// </summary>
	internal PdfFormFieldBase(DocumentRenderer page, string name)
	{
		this.page = page;
		fieldName = name;
		fieldDictionary.Set("T", new EncodedText(name));
	}

	/// <summary>
	/// The form that lists this field; null until the field is added to one.
	/// </summary>
	public Session Form { get; internal set; }

	public virtual string Name => fieldName;

	/// <summary>
	/// The field's mapping name, kept under the key FormElement reads it back from.
	/// </summary>
	public virtual string MappingName
	{
		get { return mappingName; }
		set
		{
			mappingName = value;
			fieldDictionary.Set("TU", new EncodedText(value));
		}
	}

	public virtual string ToolTip
	{
		get { return toolTip; }
		set
		{
			toolTip = value;
			fieldDictionary.Set("TM", new EncodedText(value));
		}
	}

	public virtual DocumentRenderer Page
	{
		get { return page; }
		internal set { page = value; }
	}

	public virtual bool ReadOnly
	{
		get { return (GetFlags() & FieldFlags.ReadOnly) != 0; }
		set { SetFlags(value ? GetFlags() | FieldFlags.ReadOnly : GetFlags() & ~FieldFlags.ReadOnly); }
	}

	public virtual bool Required
	{
		get { return (GetFlags() & FieldFlags.Required) != 0; }
		set { SetFlags(value ? GetFlags() | FieldFlags.Required : GetFlags() & ~FieldFlags.Required); }
	}

	/// <summary>
	/// True when the NoExport bit is clear.
	/// </summary>
	public virtual bool Export
	{
		get { return (GetFlags() & FieldFlags.NoExport) == 0; }
		set { SetFlags(value ? GetFlags() & ~FieldFlags.NoExport : GetFlags() | FieldFlags.NoExport); }
	}

	/// <summary>
	/// Whether the field is drawn into the page content and dropped from the form when saved.
	/// </summary>
	public bool Flatten
	{
		get { return flatten; }
		set
		{
			flatten = value;
			RaisePropertyChanged("Flatten");
		}
	}

	/// <summary>
	/// The field dictionary.
	/// </summary>
	internal PropertyBag GetOwnDictionary()
	{
		return fieldDictionary;
	}

	/// <summary>
	/// Replaces the field dictionary (a field read from a document uses the document's one).
	/// </summary>
	internal void SetOwnDictionary(PropertyBag dictionary)
	{
		fieldDictionary = dictionary;
	}

	/// <summary>
	/// The field flags (/Ff); 0 when the entry is absent.
	/// </summary>
	internal FieldFlags GetFlags()
	{
		NumericValue flags = PdfReader.Resolve(fieldDictionary.Get("Ff")) as NumericValue;
		return flags == null ? FieldFlags.Default : (FieldFlags)flags.ToInt32();
	}

	internal void SetFlags(FieldFlags flags)
	{
		fieldDictionary.SetValue("Ff", (int)flags);
	}

	/// <summary>
	/// Resets the value to the default: /V becomes /DV, or is removed when there is no default.
	/// </summary>
	internal virtual void ResetState()
	{
		NodeValue defaultValue = fieldDictionary.Get("DV");
		if (defaultValue != null)
			fieldDictionary.Set("V", defaultValue);
		else
			fieldDictionary.Remove("V");
	}

	/// <summary>
	/// Reports a changed property to the PropertyChanged handlers.
	/// </summary>
	internal void RaisePropertyChanged(string propertyName)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	/// <summary>
	/// The field flags (/Ff), as the text and list fields read them.
	/// </summary>
	internal FieldFlags GetFieldFlags()
	{
		return GetFlags();
	}

	internal void SetFieldFlags(FieldFlags flags)
	{
		SetFlags(flags);
	}
}
