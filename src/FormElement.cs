using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using SkiaSharp;

internal abstract partial class FormElement : PdfFormFieldBase
{
  public int index;
  private PdfReader reader;
  private bool isEditable;
  private bool isModified = false;
  internal int zOrder = 0;
  private string name;
  private DocumentRenderer page;
  private LoadedForm formContext;
  internal bool isLocked = false;
  internal ItemWrapper action;
  internal bool isVisible = false;
  private List<string> names;
  private FormElement.NameChangedHandler nameChanged;

  internal abstract override void ResetState();

  internal abstract BindingRecord CreateRenderer(PropertyBag properties);

  /// <summary>
  /// Both arguments are checked before anything runs. The reader field is still unset while Refresh
  /// processes the dictionary.
  /// </summary>
  internal FormElement(PropertyBag dictionary, PdfReader reader)
  {
    if (dictionary == null)
      throw new ArgumentNullException("dctResourceDictionary");
    if (reader == null)
      throw new ArgumentNullException("document");
    this.Refresh(dictionary);
    this.reader = reader;
  }

  public override string Name
  {
    get
    {
      // The name is recomputed on every read, and the cached field is overwritten each time.
      this.name = this.GetName();
      return this.name;
    }
  }

  public override string MappingName
  {
    get
    {
      // When the base value is null or empty, the inherited "TU" entry is used. A non-EncodedText
      // result is ignored, and the base value is returned as it was.
      string mappingName = base.MappingName;
      if (mappingName == null || mappingName == string.Empty)
      {
        EncodedText encodedText = GetInheritedValue(this.GetFieldDictionary(), this.reader, "TU", false) as EncodedText;
        if (encodedText != null)
          mappingName = encodedText.Decode();
      }
      return mappingName;
    }
    set
    {
      base.MappingName = value;
      // The base value is set first; then the "TU" entry is refreshed and the field is marked
      // modified.
      this.Refresh("TU");
      this.MarkModified(true);
    }
  }

  public override string ToolTip
  {
    get
    {
      // Reads only the inherited "TM" entry and does not consult base.ToolTip. It returns null
      // when the entry is absent or is not EncodedText.
      EncodedText encodedText = GetInheritedValue(this.GetFieldDictionary(), this.reader, "TM", false) as EncodedText;
      string toolTip = null;
      if (encodedText != null)
        toolTip = encodedText.Decode();
      return toolTip;
    }
    set
    {
      base.ToolTip = value;
      this.MarkModified(true);
    }
  }

  public override DocumentRenderer Page
  {
    get
    {
      // The page is resolved on first access. A page that is a PageSession is resolved again on
      // every read while the field is flattened, the form is dirty, or Flatten is set.
      if (this.page == null)
        this.page = this.ResolvePage();
      else if (this.page != null && page is PageSession && (this.IsFlattened() || this.Form != null && this.Form.IsDirty() || this.Flatten))
        this.page = this.ResolvePage();
      return this.page;
    }
    internal set => this.page = value;
  }

  public override bool ReadOnly
  {
    // True when the field's own ReadOnly bit is set or the whole form is read-only.
    get => (this.GetFlags() & FieldFlags.ReadOnly) != 0 || this.Form.IsReadOnly;
    set
    {
      // A read-only form forces the bit on, even when false is assigned.
      if (value || this.Form.IsReadOnly)
      {
        this.SetFlags(this.GetFlags() | FieldFlags.ReadOnly);
      }
      else
      {
        if (this.GetFlags() == FieldFlags.ReadOnly)
          this.SetFlags(this.GetFlags());
        this.SetFlags(this.GetFlags() & ~FieldFlags.ReadOnly);
      }
      // The "Ff" entry is refreshed after every flag change so the stored field flags match the
      // bitmask.
      this.Refresh("Ff");
    }
  }

  public override bool Required
  {
    // Reads and toggles only the Required bit; the other bits are kept by the mask operations.
    get => (this.GetFlags() & FieldFlags.Required) != 0;
    set
    {
      if (value)
        this.SetFlags(this.GetFlags() | FieldFlags.Required);
      else
        this.SetFlags(this.GetFlags() & ~FieldFlags.Required);
      this.Refresh("Ff");
    }
  }

  public override bool Export
  {
    // This property is inverted: Export is true when the NoExport bit is clear. For example, flags
    // holding only NoExport give false, and assigning true clears that bit.
    get => (this.GetFlags() & FieldFlags.NoExport) == 0;
    set
    {
      if (value)
        this.SetFlags(this.GetFlags() & ~FieldFlags.NoExport);
      else
        this.SetFlags(this.GetFlags() | FieldFlags.NoExport);
      this.Refresh("Ff");
    }
  }

  /// <summary>
  /// A field-specific form context overrides the form obtained from the base class.
  /// </summary>
  public Session Form => this.formContext != null ? formContext : base.Form;

  /// <summary>
  /// Takes the field dictionary read from the document.
  /// </summary>
  internal void Refresh(PropertyBag dictionary) => this.SetOwnDictionary(dictionary);

  internal PropertyBag GetFieldDictionary() => this.GetOwnDictionary();

  internal PropertyBag GetDictionary() => this.GetOwnDictionary();

  /// <summary>
  /// The field dictionary, which holds the widget entries too when the field has one widget.
  /// </summary>
  internal PropertyBag GetMergedDictionary() => this.GetOwnDictionary();

  internal PdfReader GetReader() => this.reader;

  /// <summary>
  /// The field's /Kids array (its widgets or child fields); null when it has none.
  /// </summary>
  internal ValueList GetKids() => PdfReader.Resolve(this.GetOwnDictionary().Get("Kids")) as ValueList;

  /// <summary>
  /// The widget annotation of a field: its first kid when it has kids, else the field dictionary
  /// itself (a field merged with its one widget).
  /// </summary>
  internal PropertyBag GetWidgetDictionary(PropertyBag field, PdfReader reader)
  {
    ValueList kids = PdfReader.Resolve(field.Get("Kids")) as ValueList;
    if (kids != null && kids.Count() > 0)
      return reader.ResolveObject(kids[0]) as PropertyBag;
    return field;
  }

  /// <summary>
  /// The resolved value of the key in the dictionary; with inherit, from the nearest ancestor
  /// (/Parent) that has it when the dictionary itself does not.
  /// </summary>
  internal static NodeValue GetInheritedValue(PropertyBag dictionary, PdfReader reader, string key, bool inherit)
  {
    NodeValue value = inherit ? dictionary.GetInherited(reader, key, "Parent") : dictionary.Get(key);
    return PdfReader.Resolve(value);
  }

  /// <summary>
  /// The fully qualified field name: the partial names (/T) of the field and its ancestors,
  /// joined by dots from the top.
  /// </summary>
  internal string GetName()
  {
    List<string> parts = new List<string>();
    HashSet<PropertyBag> seen = new HashSet<PropertyBag>();
    for (PropertyBag node = this.GetFieldDictionary(); node != null && seen.Add(node); node = PdfReader.Resolve(node.Get("Parent")) as PropertyBag)
    {
      EncodedText partialName = PdfReader.Resolve(node.Get("T")) as EncodedText;
      if (partialName != null)
        parts.Insert(0, partialName.Decode());
    }
    return string.Join(".", parts);
  }

  /// <summary>
  /// Records a change of the field; a change also marks its form changed.
  /// </summary>
  internal void MarkModified(bool modified)
  {
    this.isModified = modified;
    if (modified && this.Form != null)
      this.Form.SetModified(true);
  }

  /// <summary>
  /// After the property behind the key was stored in the field dictionary: an entry left at its
  /// default (0, or empty text) is dropped, as the format reads a missing entry so, and the
  /// dictionary is marked changed.
  /// </summary>
  internal void Refresh(string key)
  {
    NodeValue value = PdfReader.Resolve(this.GetFieldDictionary().Get(key));
    if (value is NumericValue && ((NumericValue) value).ToInt32() == 0 || value is EncodedText && string.IsNullOrEmpty(((EncodedText) value).Decode()))
      this.GetFieldDictionary().Remove(key);
    this.GetFieldDictionary().Update();
  }

  /// <summary>
  /// Whether the form the field belongs to is flattened.
  /// </summary>
  internal bool IsFlattened() => this.Form is LoadedForm && ((LoadedForm) this.Form).IsFlattened();

  internal DocumentRenderer ResolvePage() => this.ResolvePage(this.GetWidgetDictionary(this.GetMergedDictionary(), this.reader));

  /// <summary>
  /// The page a widget sits on (its /P): the page the reader or the form already keeps for that
  /// page dictionary, else a new page of the reader's document; null when the widget names none.
  /// </summary>
  internal DocumentRenderer ResolvePage(PropertyBag widget)
  {
    PropertyBag pageDictionary = PdfReader.Resolve(widget.Get("P")) as PropertyBag;
    if (pageDictionary == null)
      return null;
    object known;
    if (this.reader.GetPageMap().TryGetValue(pageDictionary, out known) && known is DocumentRenderer)
      return (DocumentRenderer) known;
    DocumentRenderer page;
    if (this.Form != null && this.Form.ItemMap.TryGetValue(pageDictionary, out page))
      return page;
    return this.reader.GetDocument() == null ? null : new PageSession(this.reader.GetDocument(), this.reader, pageDictionary);
  }

  internal delegate void NameChangedHandler(string name);
}
