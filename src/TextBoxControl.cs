/*
 * Wraps a form field's property dictionary so that each property reads and writes PDF entries. The
 * constructor resolves each kid through the reader into an ItemEntry. Most getters resolve the
 * widget with ResolveWidget and fall back to values inherited from parent fields when the widget
 * has no entry of its own. Flag properties set or clear one bit through GetFieldFlags and
 * SetFieldFlags. Every setter records the change with SetModified. Setters that change what is
 * drawn also request new appearances through SetNeedsAppearance or Form.SetNeedAppearances. Text
 * may also reformat the value and start field calculations.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// Represents a text box form field.
/// </summary>
internal sealed partial class TextBoxControl : WidgetElement
{
	/// <summary>
	/// Built once in the constructor with one entry per kid, in kid order. Text uses the first
	/// entry as a fallback when reading and keeps it in step when writing.
	/// </summary>
	private TextFieldWidgetCollection items;
	/// <summary>
	/// Backing value for AutoResizeText, held in memory only. Its setter stores it and requests a
	/// new appearance.
	/// </summary>
	private bool autoResizeText;
	internal string savedText;
	/// <summary>
	/// Starts as black (0,0,0). The ForeColor getter overwrites it whenever it parses a colour, so
	/// a later read that finds nothing returns the last colour parsed.
	/// </summary>
	private ColorValue foreColor = new ColorValue(0, 0, 0);
	private bool enabled = true;

	internal TextBoxControl(PropertyBag dictionary, PdfReader reader) : base(dictionary, reader)
	{
		ValueList kids = GetKids();
		// Created even when the field has no kids, so Items starts empty rather than null.
		items = new TextFieldWidgetCollection();
		if (kids != null)
		{
			for (int i = 0; i < kids.Size(); i++)
			{
				// A kid that does not resolve to a dictionary gives a null kidDictionary, which is
				// still wrapped.
				PropertyBag kidDictionary = PdfReader.Resolve(kids[i]) as PropertyBag;
				// Passing i keeps each entry's index equal to its kid's position, so items[i]
				// matches kids[i].
				ItemEntry item = new ItemEntry(this, i, kidDictionary);
				items.Add(item);
			}
		}
	}

	/// <summary>
	/// Gets or sets whether complex script processing is used for the text.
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
			SetModified(StringLookup.Get(-1029601313));
		}
	}

	/// <summary>
	/// Gets or sets the background color of the text box.
	///	</summary>
	public ColorValue BackColor
	{
		get
		{
			return GetBackColor();
		}
		set
		{
			SetBackColor(value);
			StyleDirty = true;
			SetModified(StringLookup.Get(-1029600955));
		}
	}

	/// <summary>
	/// Represents the color of the characters
	///	</summary>
	public ColorValue ForeColor
	{
		get
		{
			PropertyBag widget = this.ResolveWidget(GetDictionary(), GetReader());
			// An entry on the widget itself takes priority. Inherited values are only looked up
			// when the widget lacks the entry.
			if (widget != null && widget.ContainsKey(StringLookup.Get(-1029333718)))
			{
				string daValue = string.Empty;
				// The entry may be stored as a string or as a name, so both forms are tried. A
				// value of any other type leaves daValue empty, and the cached colour is returned
				// unchanged.
				EncodedText daString = PdfReader.Resolve(widget.Get(StringLookup.Get(-1029333718))) as EncodedText;
				if (daString != null)
				{
					daValue = daString.GetValue();
				}
				else
				{
					NormalizedString daName = PdfReader.Resolve(widget.Get(StringLookup.Get(-1029333718))) as NormalizedString;
					if (daName != null)
					{
						daValue = daName.ToString();
					}
				}

				if (!string.IsNullOrEmpty(daValue))
				{
					foreColor = this.ParseAppearance(daValue);
				}

				return foreColor;
			}

			if (widget != null)
			{
				// The inherited lookup passes a second key to GetInherited. Only a string result
				// is parsed; an inherited name is ignored.
				EncodedText inheritedString = widget.GetInherited(GetReader(), StringLookup.Get(-1029333718), StringLookup.Get(-1029362053)) as EncodedText;
				if (inheritedString != null)
				{
					foreColor = this.ParseAppearance(inheritedString.GetValue());
				}
			}

			// With no widget at all, the cached colour is returned, which is black until something
			// has been parsed.
			return foreColor;
		}

		set
		{
			PropertyBag widget = this.ResolveWidget(GetDictionary(), GetReader());
			string fontName = null;
			float daFontSize = 0f;
			// If the form has no -1029361692 dictionary, both branches below are skipped and
			// fontName stays null, so the fallback that uses the Font property is taken.
			PropertyBag resources = PdfReader.Resolve(Form.GetAcroForm().Get(StringLookup.Get(-1029361692))) as PropertyBag;

			// The first branch parses the widget's own entry. The else-if parses the field
			// dictionary's entry when only the field has one. Both take the font name and size
			// from ParseAppearance.
			if (widget != null && widget.ContainsKey(StringLookup.Get(-1029333718)) && resources != null)
			{
				EncodedText daString = widget.Get(StringLookup.Get(-1029333718)) as EncodedText;
				NormalizedString daName = null;
				if (daString == null)
				{
					daName = widget.Get(StringLookup.Get(-1029333718)) as NormalizedString;
				}

				if (daString != null)
				{
					fontName = this.ParseAppearance(daString.GetValue(), out daFontSize);
				}
				else if (daName != null)
				{
					fontName = this.ParseAppearance(daName.GetName(), out daFontSize);
				}

				if (!string.IsNullOrEmpty(fontName) && resources != null)
				{
					ItemWrapper font = resources.Get(fontName) as ItemWrapper;
					if (font != null)
					{
						font.GetValue();
					}
				}
			}
			else if (widget != null && GetDictionary().ContainsKey(StringLookup.Get(-1029333718)) && resources != null)
			{
				EncodedText daString = GetDictionary().Get(StringLookup.Get(-1029333718)) as EncodedText;
				NormalizedString daName = null;
				if (daString == null)
				{
					daName = GetDictionary().Get(StringLookup.Get(-1029333718)) as NormalizedString;
				}

				if (daString != null)
				{
					fontName = this.ParseAppearance(daString.GetValue(), out daFontSize);
				}
				else if (daName != null)
				{
					fontName = this.ParseAppearance(daName.GetName(), out daFontSize);
				}

				if (!string.IsNullOrEmpty(fontName) && resources != null)
				{
					ItemWrapper font = resources.Get(fontName) as ItemWrapper;
					if (font != null)
					{
						font.GetValue();
					}
				}
			}

			// The parsed font name and size are kept and only the colour changes. For example, a
			// parsed size of 12 is appended again as 12, followed by the new colour.
			if (fontName != null)
			{
				DefaultAppearance appearance = new DefaultAppearance();
				appearance.Append(fontName);
				appearance.Append(daFontSize);
				appearance.Append(value);
				ValueList kids = GetKids();
				// When kids exist, the new string goes to every kid's dictionary and the widget is
				// not written.
				if (kids != null)
				{
					for (int i = 0; i < kids.Size(); i++)
					{
						(PdfReader.Resolve(kids[i]) as PropertyBag).Set(StringLookup.Get(-1029333718), new EncodedText(appearance.ToString()));
					}
				}
				else
				{
					widget.Set(StringLookup.Get(-1029333718), new EncodedText(appearance.ToString()));
				}
			}
			else
			{
				// Reached when no font name was parsed. The string is then built from the Font
				// property's name and size.
				DefaultAppearance appearance = new DefaultAppearance();
				appearance.Append(Font.GetName());
				appearance.Append(Font.GetSize());
				appearance.Append(value);
				widget.Set(StringLookup.Get(-1029333718), new EncodedText(appearance.ToString()));
			}

			// Flags the whole form so that viewers rebuild appearances, because the stored
			// appearance streams still show the old colour.
			Form.SetNeedAppearances(true);
			SetModified(StringLookup.Get(-1029582703));
		}
	}

	/// <summary>
	/// Gets or sets the text alignment for this text box.
	/// </summary>
	public TextAlignment TextAlignment
	{
		get
		{
			PropertyBag widget = this.ResolveWidget(GetDictionary(), GetReader());
			// Left is returned when neither the widget nor its ancestors carry the entry.
			TextAlignment textAlignment = TextAlignment.Left;

			if (widget != null && widget.ContainsKey(StringLookup.Get(-1029426333)))
			{
				NumericValue rvNum = widget.Get(StringLookup.Get(-1029426333)) as NumericValue;
				// Enum.ToObject casts the stored integer directly. A number with no matching
				// member gives an unnamed enum value rather than an error.
				textAlignment = (TextAlignment)Enum.ToObject(typeof(TextAlignment), rvNum.IntValue());
			}
			else if (widget != null)
			{
				NumericValue rvNum = widget.GetInherited(GetReader(), StringLookup.Get(-1029426333), StringLookup.Get(-1029362053)) as NumericValue;
				if (rvNum != null)
				{
					textAlignment = (TextAlignment)Enum.ToObject(typeof(TextAlignment), rvNum.IntValue());
				}
			}

			return textAlignment;
		}
		set
		{
			// When the field has the -1029351516 array, every element's dictionary receives the
			// alignment. Otherwise it goes on the resolved widget. The value is stored as the
			// enum's integer.
			if (GetDictionary().ContainsKey(StringLookup.Get(-1029351516)))
			{
				ValueList currentAnnots = PdfReader.Resolve(GetDictionary().Get(StringLookup.Get(-1029351516))) as ValueList;
				for (int i = 0; i < currentAnnots.Size(); i++)
					(GetReader().ResolveObject(currentAnnots[i]) as PropertyBag).Put(StringLookup.Get(-1029426333), new NumericValue((int)value));
			}
			else
				this.ResolveWidget(GetDictionary(), GetReader()).Put(StringLookup.Get(-1029426333), new NumericValue((int)value));

			Form.SetNeedAppearances(true);
			SetModified(StringLookup.Get(-1029602444));
		}
	}

	/// <summary>
	/// Gets or sets the highlight mode used when the field is clicked.
	/// </summary>
	public HighlightMode HighlightMode
	{
		get
		{
			PropertyBag widget = this.ResolveWidget(GetDictionary(), GetReader());
			// NoHighlighting is the default when the entry is absent. A stored name is mapped back
			// to the enum through GetHighlightMode.
			HighlightMode mode = HighlightMode.NoHighlighting;

			if (widget != null && widget.ContainsKey(StringLookup.Get(-1029438748)))
			{
				NormalizedString pdfName = PdfReader.Resolve(widget.Get(StringLookup.Get(-1029438748))) as NormalizedString;
				mode = GetHighlightMode(pdfName);
			}

			return mode;
		}

		set
		{
			// The indexer replaces any existing entry with the name that GetHighlightName gives
			// for the value.
			this.ResolveWidget(GetDictionary(), GetReader())[StringLookup.Get(-1029438748)] = new NormalizedString(GetHighlightName(value));
			SetModified(StringLookup.Get(-1029599519));
		}
	}

	/// <summary>
	/// Gets or sets the text of the field.
	///	</summary>
	public string Text
	{
		get
		{
			string text = string.Empty;
			EncodedText pdfString;
			// Only a value that comes back as an ItemWrapper is examined here. A direct value
			// makes the cast give null, so the inherited lookup below is used.
			ItemWrapper currentValue = GetDictionary().Get(StringLookup.Get(-1029429632)) as ItemWrapper;
			if (currentValue != null)
			{
				NodeValue resolved = GetReader().ResolveObject(currentValue);
				if (resolved is PdfStreamObject)
				{
					// A value stored as a stream is decoded and read as UTF-8.
					byte[] stringBytes = (currentValue.GetValue() as PdfStreamObject).GetDecodedBytes();
					pdfString = new EncodedText(Encoding.UTF8.GetString(stringBytes));
				}
				else if (resolved is EncodedText)
				{
					// When the reference resolves to a string, it is read again through
					// GetInheritedValue rather than taken from resolved.
					pdfString = FormElement.GetInheritedValue(GetDictionary(), GetReader(), StringLookup.Get(-1029429632), true) as EncodedText;
				}
				else
				{
					// A value of any other type gives empty text.
					pdfString = new EncodedText(string.Empty);
				}
			}
			else
			{
				pdfString = FormElement.GetInheritedValue(GetDictionary(), GetReader(), StringLookup.Get(-1029429632), true) as EncodedText;
			}

			// When neither the field nor its ancestors hold a string, the first item's dictionary
			// is tried. This finds a value that is stored only on the first kid.
			if ((pdfString == null) && (Items != null) && (Items.Count() > 0))
			{
				pdfString = FormElement.GetInheritedValue(Items[0].GetDictionary(), GetReader(), StringLookup.Get(-1029429632), true) as EncodedText;
			}

			if (pdfString != null)
			{
				text = pdfString.GetValue();
				// Text that matches the StringLookup.Get(-1029575291) pattern is passed through
				// TextFormatter before it is returned.
				if (Regex.IsMatch(text, StringLookup.Get(-1029575291)))
				{
					TextFormatter formatter = new TextFormatter();
					text = formatter.Format(text);
				}
			}
			else
			{
				// A missing value gives an empty string.
				text = string.Empty;
			}

			return text;
		}

		set
		{
			// The value is applied only when the ReadOnly bit is clear, or when the field is
			// hidden. Otherwise it is ignored and the appearance flag is cleared, but calculations
			// and SetModified still run.
			if ((GetFieldFlags() & FieldFlags.ReadOnly) == 0 || IsHidden)
			{
				if (value == null)
				{
					// Null throws NullReferenceException. An empty string is accepted.
					throw new NullReferenceException(StringLookup.Get(-1029347696));
				}

				StyleDirty = true;
				IsLocked = true;
				// Reads the current Text before writing, so VisibleDirty is set only when the
				// field already held non-empty text.
				if (!string.IsNullOrEmpty(Text))
				{
					VisibleDirty = true;
				}

				// MaxLength is 0 when no limit entry exists, and that 0 is what Truncate receives.
				value = TextLimiter.Truncate(value, MaxLength);

				string stringValue = value;

				string currentValue = string.Empty;
				bool algorithmApplied = false;
				if (!DisableAutoFormat)
				{
					ApplyAutoFormat(value, true, out currentValue, out algorithmApplied);
				}

				// The output of ApplyAutoFormat replaces the truncated value only when auto-format
				// is enabled and it reports that it applied. Otherwise the truncated value is
				// stored.
				stringValue = algorithmApplied ? currentValue : stringValue;

				GetDictionary().Put(StringLookup.Get(-1029429632), new EncodedText(stringValue));

				if (Items != null && Items.Count() > 0)
				{
					ItemEntry item = Items[0];
					// The first item is updated only if it already has its own value entry. This
					// keeps it in step without adding an entry to kids that inherit the value.
					if (item != null && item.GetDictionary().ContainsKey(StringLookup.Get(-1029429632)))
					{
						item.GetDictionary().Put(StringLookup.Get(-1029429632), new EncodedText(stringValue));
					}
				}

				PropertyBag widget = this.ResolveWidget(GetDictionary(), GetReader());
				PdfReader.Resolve(widget.Get(StringLookup.Get(-1029333725)));

				SetNeedsAppearance(true);

				LoadedForm context = Form as LoadedForm;
				// The subscription is made on every successful write while the form accumulates
				// kid values.
				if (context != null && context.AccumulateKidsValues)
				{
					GetDictionary().Subscribe(new ItemActivatedHandler(OnItemActivated));
				}
			}
			else
			{
				SetNeedsAppearance(false);
			}

			LoadedForm form = Form as LoadedForm;
			if (form != null && form.IsAdvancedCalculations() && form.IsCustomCalculations())
			{
				// The field is looked up by Name with the StringLookup.Get(-1029362619) text
				// removed. RunCalculations runs only when advanced and custom calculations are
				// both on and a field is found.
				string name = Name.Replace(StringLookup.Get(-1029362619), string.Empty);
				NodeSettingsBase @field = form.GetField(name);

				if (@field != null)
				{
					RunCalculations(@field);
				}
			}

			SetModified(StringLookup.Get(-1029357210));
		}
	}

	/// <summary>
	/// Gets or sets the default value for this text box.
	/// </summary>
	public string DefaultValue
	{
		get
		{
			string defaultValue = null;
			// Read through inheritance. Unlike Text, this getter returns null rather than an empty
			// string when no string is found.
			EncodedText pdfString = FormElement.GetInheritedValue(GetDictionary(), GetReader(), StringLookup.Get(-1029302701), true) as EncodedText;
			if (pdfString != null)
			{
				defaultValue = pdfString.GetValue();
			}

			return defaultValue;
		}

		set
		{
			if (value == null)
			{
				throw new NullReferenceException(StringLookup.Get(-1029580087));
			}

			// Truncated to MaxLength in the same way as Text, but with no auto-formatting.
			string checkedValue = TextLimiter.Truncate(value, MaxLength);
			GetDictionary().SetString(StringLookup.Get(-1029302701), checkedValue);
			SetModified(StringLookup.Get(-1029580087));
			SetNeedsAppearance(true);
		}
	}

	/// <summary>
	/// Indicates whether the text of this text box could be spellchecked or not.
	///	</summary>
	public bool SpellCheck
	{
		get
		{
			// Inverted flag: returns true while the DoNotSpellCheck bit is clear. The setter
			// changes only that bit.
			return (GetFieldFlags() & FieldFlags.DoNotSpellCheck) == 0;
		}

		set
		{
			if (value)
			{
				SetFieldFlags(GetFieldFlags() & (~FieldFlags.DoNotSpellCheck));
			}
			else
			{
				SetFieldFlags(GetFieldFlags() | FieldFlags.DoNotSpellCheck);
			}

			SetModified(StringLookup.Get(-1029580038));
		}
	}

	/// <summary>
	/// Indicates whether the text is divided into equally spaced character cells.
	///	</summary>
	public bool InsertSpaces
	{
		get
		{
			// True only when Comb is set and Multiline, Password and FileSelect are all clear. The
			// setter changes only the Comb bit, so setting true on a multiline field still reads
			// back false.
			if ((GetFieldFlags() & FieldFlags.Comb) == 0)
			{
				return false;
			}

			if ((GetFieldFlags() & FieldFlags.Multiline) != 0)
			{
				return false;
			}

			if ((GetFieldFlags() & FieldFlags.Password) != 0)
			{
				return false;
			}

			return (GetFieldFlags() & FieldFlags.FileSelect) == 0;
		}

		set
		{
			if (value)
			{
				SetFieldFlags(GetFieldFlags() | FieldFlags.Comb);
			}
			else
			{
				SetFieldFlags(GetFieldFlags() & (~FieldFlags.Comb));
			}
			SetModified(StringLookup.Get(-1029580051));
		}
	}

	/// <summary>
	/// Indicates whether the text box is multiline.
	/// </summary>
	public bool Multiline
	{
		get
		{
			return (GetFieldFlags() & FieldFlags.Multiline) != 0;
		}

		set
		{
			if (value)
			{
				SetFieldFlags(GetFieldFlags() | FieldFlags.Multiline);
			}
			else
			{
				SetFieldFlags(GetFieldFlags() & (~FieldFlags.Multiline));
			}

			SetModified(StringLookup.Get(-1029580258));
		}
	}

	/// <summary>
	/// Indicates whether the text box is a password text box.
	///	</summary>
	public bool Password
	{
		get
		{
			return (GetFieldFlags() & FieldFlags.Password) != 0;
		}

		set
		{
			if (value)
			{
				SetFieldFlags(GetFieldFlags() | FieldFlags.Password);
			}
			else
			{
				SetFieldFlags(GetFieldFlags() & (~FieldFlags.Password));
			}

			SetModified(StringLookup.Get(-1029580274));
		}
	}

	/// <summary>
	/// Indicates whether the text box can scroll
	///	</summary>
	public bool Scrollable
	{
		get
		{
			// Inverted flag: scrolling is allowed while the DoNotScroll bit is clear.
			return (GetFieldFlags() & FieldFlags.DoNotScroll) == 0;
		}

		set
		{
			if (value)
			{
				SetFieldFlags(GetFieldFlags() & (~FieldFlags.DoNotScroll));
			}
			else
			{
				SetFieldFlags(GetFieldFlags() | FieldFlags.DoNotScroll);
			}

			SetModified(StringLookup.Get(-1029580225));
		}
	}

	/// <summary>
	/// Gets or sets the maximum number of characters that could be typed into the text box.
	///	</summary>
	public int MaxLength
	{
		get
		{
			int len = 0;
			// Inherited from ancestors. Absence gives 0, which the setters of Text and
			// DefaultValue pass on to Truncate.
			NumericValue maxLength = FormElement.GetInheritedValue(GetDictionary(), GetReader(), StringLookup.Get(-1029580242), true) as NumericValue;

			if (maxLength != null)
			{
				len = maxLength.IntValue();
			}
			return len;
		}

		set
		{
			int length = value;
			// Written to the field dictionary without any range check, so 0 or a negative number
			// is stored as given.
			GetDictionary().Set(StringLookup.Get(-1029580242), new NumericValue(length));
			SetModified(StringLookup.Get(-1029580195));
			SetNeedsAppearance(true);
		}
	}

	/// <summary>
	/// Gets if the font size of the text box is automatically adjusted.
	/// </summary>
	public bool IsAutoFontSize
	{
		get
		{
			bool isAutoFontSize = false;
			// Only a LoadedPdfDocument whose AcroForm dictionary has the -1029333718 entry can report
			// automatic sizing. Every other path returns false.
			if (GetReader().GetDocument() is LoadedPdfDocument)
			{
				PropertyBag formDictionary = (GetReader().GetDocument() as LoadedPdfDocument).GetAcroForm().GetDictionary();
				if (formDictionary.ContainsKey(StringLookup.Get(-1029333718)))
				{
					EncodedText formAppearance = formDictionary.GetEntries()[new NormalizedString(StringLookup.Get(-1029333718))] as EncodedText;
					float fontSize = 0f;
					this.ParseAppearance(formAppearance.GetValue(), out fontSize);
					// A parsed size of 0 at form level allows automatic sizing. The field and its
					// kids then decide the result.
					if (fontSize == 0f)
					{
						// With kids, kids are checked only when the field's own entry is missing
						// or has size 0. Any kid with no entry or a size of 0 makes the result
						// true. For example, kids with sizes 10 and none give true.
						if (GetDictionary().ContainsKey(StringLookup.Get(-1029351516)))
						{
							bool isParentAutoSize = false;
							ValueList kids = PdfReader.Resolve(GetDictionary().Get(StringLookup.Get(-1029351516))) as ValueList;

							if (GetDictionary().ContainsKey(StringLookup.Get(-1029333718)))
							{
								EncodedText fieldAppearance = GetDictionary().GetEntries()[new NormalizedString(StringLookup.Get(-1029333718))] as EncodedText;
								fontSize = 0f;
								this.ParseAppearance(fieldAppearance.GetValue(), out fontSize);
								if (fontSize == 0f)
								{
									isParentAutoSize = true;
								}
							}

							if (isParentAutoSize || !GetDictionary().ContainsKey(StringLookup.Get(-1029333718)))
							{
								foreach (ItemWrapper kid in kids.GetItems())
								{
									if (kid != null)
									{
										PropertyBag kidDictionary = kid.GetValue() as PropertyBag;
										if (!kidDictionary.ContainsKey(StringLookup.Get(-1029333718)))
										{
											isAutoFontSize = true;
										}
										else
										{
											EncodedText kidAppearance = kidDictionary.GetEntries()[new NormalizedString(StringLookup.Get(-1029333718))] as EncodedText;
											fontSize = 0f;
											this.ParseAppearance(kidAppearance.GetValue(), out fontSize);
											if (fontSize == 0f)
											{
												isAutoFontSize = true;
											}
										}
									}
								}
							}
						}
						else
						{
							// Without kids, the field alone decides: a missing entry or a parsed
							// size of 0 gives true.
							if (!GetDictionary().ContainsKey(StringLookup.Get(-1029333718)))
							{
								isAutoFontSize = true;
							}
							else
							{
								EncodedText fieldAppearance = GetDictionary().GetEntries()[new NormalizedString(StringLookup.Get(-1029333718))] as EncodedText;
								fontSize = 0f;
								this.ParseAppearance(fieldAppearance.GetValue(), out fontSize);
								if (fontSize == 0f)
								{
									isAutoFontSize = true;
								}
							}
						}
					}
				}
			}

			return isAutoFontSize;
		}
	}

	/// <summary>
	/// Gets or sets if the text is resized to fit the text box.
	/// </summary>
	public bool AutoResizeText
	{
		get { return autoResizeText; }
		set
		{
			autoResizeText = value;
			// Requests a new appearance so the changed resize setting is drawn.
			SetNeedsAppearance(true);
			SetModified(StringLookup.Get(-1029580211));
		}
	}

	/// <summary>
	/// Gets the items of this text box.
	/// </summary>
	public TextFieldWidgetCollection Items
	{
		get { return items; }
		internal set
		{
			items = value;
			SetModified(StringLookup.Get(-1029285219));
		}
	}

	/// <summary>
	/// The widget dictionary of the field (see GetWidgetDictionary).
	/// </summary>
	private PropertyBag ResolveWidget(PropertyBag field, PdfReader reader)
	{
		return GetWidgetDictionary(field, reader);
	}

	/// <summary>
	/// The /H name of a highlighting mode: N, I, O or P.
	/// </summary>
	internal static string GetHighlightName(HighlightMode mode)
	{
		switch (mode)
		{
			case HighlightMode.NoHighlighting: return "N";
			case HighlightMode.Outline: return "O";
			case HighlightMode.Push: return "P";
			default: return "I";
		}
	}

	/// <summary>
	/// The highlighting mode of an /H name; T (toggle) counts as push, and an unknown or missing
	/// name as invert, the PDF default.
	/// </summary>
	private static HighlightMode GetHighlightMode(NormalizedString name)
	{
		switch (name == null ? null : name.GetName())
		{
			case "N": return HighlightMode.NoHighlighting;
			case "O": return HighlightMode.Outline;
			case "P":
			case "T": return HighlightMode.Push;
			default: return HighlightMode.Invert;
		}
	}

	/// <summary>
	/// Records a change of the field and reports the changed property.
	/// </summary>
	private void SetModified(string propertyName)
	{
		MarkModified(true);
		RaisePropertyChanged(propertyName);
	}

	/// <summary>
	/// Whether the Text setter leaves the value as given instead of formatting it by the field's
	/// format action.
	/// </summary>
	internal bool DisableAutoFormat;

	/// <summary>
	/// Marks whether the field's appearance has to be built again; a field that needs one also
	/// asks the form to have viewers build the appearances.
	/// </summary>
	private void SetNeedsAppearance(bool needsAppearance)
	{
		SetDirtyFlag(needsAppearance);
		if (needsAppearance && Form != null)
		{
			Form.SetNeedAppearances(true);
		}
	}

	/// <summary>
	/// Runs before the field dictionary is written: each kid that holds a value of its own takes
	/// the field's value.
	/// </summary>
	private void OnItemActivated(object sender, ReportEventArgs e)
	{
		string key = StringLookup.Get(-1029429632);
		NodeValue value = GetDictionary().Get(key);
		for (int i = 0; value != null && i < Items.Count(); i++)
		{
			PropertyBag kid = Items[i].GetDictionary();
			if (kid != null && kid.ContainsKey(key))
			{
				kid.Put(key, value);
			}
		}
	}

	/// <summary>
	/// Marks a field of the form's XFA part as changed, so that its value is computed again.
	/// </summary>
	private void RunCalculations(NodeSettingsBase field)
	{
		field.isDirty = true;
	}

	/// <summary>
	/// The background colour (the widget's appearance characteristics); transparent when there
	/// is none.
	/// </summary>
	private ColorValue GetBackColor()
	{
		PropertyBag characteristics = PdfReader.Resolve(ResolveWidget(GetDictionary(), GetReader()).Get(StringLookup.Get(-1029333725))) as PropertyBag;
		ValueList components = characteristics == null ? null : PdfReader.Resolve(characteristics.Get(StringLookup.Get(-1029599148))) as ValueList;
		List<float> values = new List<float>();
		for (int i = 0; components != null && i < components.Count(); i++)
		{
			NumericValue number = PdfReader.Resolve(components[i]) as NumericValue;
			values.Add(number == null ? 0f : number.ToSingle());
		}
		return ToColor(values, new ColorValue(NodeKey.Transparent()));
	}

	private void SetBackColor(ColorValue value)
	{
		GetCharacteristics().Set(StringLookup.Get(-1029599148), value.ToPdfArray());
	}

	/// <summary>
	/// The text colour a default appearance string sets (its last g, rg or k operator); the colour
	/// parsed before when it sets none.
	/// </summary>
	private ColorValue ParseAppearance(string appearance)
	{
		ColorValue color = foreColor;
		List<float> operands = new List<float>();
		foreach (string token in appearance.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
		{
			float number;
			if (float.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			{
				operands.Add(number);
				continue;
			}
			if (token == "g" || token == "rg" || token == "k")
			{
				int count = token == "g" ? 1 : token == "rg" ? 3 : 4;
				if (operands.Count >= count)
				{
					color = ToColor(operands.GetRange(operands.Count - count, count), color);
				}
			}
			operands.Clear();
		}
		return color;
	}

	/// <summary>
	/// The font resource name and size a default appearance string sets ("/Helv 12 Tf"); null and
	/// 0 when it has no Tf operator.
	/// </summary>
	private string ParseAppearance(string appearance, out float fontSize)
	{
		string fontName = null;
		fontSize = 0f;
		string[] tokens = appearance.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 2; i < tokens.Length; i++)
		{
			float size;
			if (tokens[i] == "Tf" && tokens[i - 2].StartsWith("/") && float.TryParse(tokens[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out size))
			{
				fontName = tokens[i - 2].Substring(1);
				fontSize = size;
			}
		}
		return fontName;
	}

	/// <summary>
	/// A colour from PDF components: one gray level, red, green and blue, or cyan, magenta,
	/// yellow and black (all 0..1); the fallback for any other count.
	/// </summary>
	private static ColorValue ToColor(List<float> c, ColorValue fallback)
	{
		switch (c.Count)
		{
			case 1: return new ColorValue(c[0]);
			case 3: return new ColorValue(ToByte(c[0]), ToByte(c[1]), ToByte(c[2]));
			case 4: return new ColorValue(c[0], c[1], c[2], c[3]);
			default: return fallback;
		}
	}

	private static byte ToByte(float component)
	{
		return (byte)Math.Round(Math.Max(0f, Math.Min(1f, component)) * 255f);
	}

	/// <summary>
	/// The value as the field's format action shows it: a number put through AFNumber_Format or
	/// AFPercent_Format in the JavaScript of the format entry of the field's additional actions
	/// (looked up through the parent fields when inherit is set). applied is false, and formatted
	/// the value, when there is no such action or the value is not a number.
	/// </summary>
	private void ApplyAutoFormat(string value, bool inherit, out string formatted, out bool applied)
	{
		formatted = value;
		applied = false;
		PropertyBag actions = FormElement.GetInheritedValue(GetDictionary(), GetReader(), StringLookup.Get(-1029666617), inherit) as PropertyBag;
		PropertyBag format = actions == null ? null : PdfReader.Resolve(actions.Get("F")) as PropertyBag;
		NodeValue script = format == null ? null : PdfReader.Resolve(format.Get("JS"));
		string js = script is EncodedText ? ((EncodedText)script).GetValue() : script is PdfStreamObject ? Encoding.UTF8.GetString(((PdfStreamObject)script).GetDecodedBytes()) : null;
		Match call = js == null ? Match.Empty : Regex.Match(js, @"AF(Number|Percent)_Format\(([^)]*)\)");
		double number;
		if (!call.Success || !double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
		{
			return;
		}
		string[] args = call.Groups[2].Value.Split(',');
		bool percent = call.Groups[1].Value == "Percent";
		int decimals = IntArgument(args, 0), separators = IntArgument(args, 1);
		NumberFormatInfo numberFormat = new NumberFormatInfo();
		numberFormat.NumberDecimalSeparator = separators >= 2 ? "," : ".";
		numberFormat.NumberGroupSeparator = separators == 0 ? "," : separators == 2 ? "." : string.Empty;
		string text = Math.Abs(percent ? number * 100 : number).ToString("N" + decimals, numberFormat);
		if (percent)
		{
			text += "%";
		}
		else if (args.Length > 4)
		{
			string currency = args[4].Trim().Trim('"', '\'');
			text = args.Length > 5 && args[5].Trim() == "false" ? text + currency : currency + text;
		}
		if (number < 0)
		{
			text = !percent && IntArgument(args, 2) >= 2 ? "(" + text + ")" : "-" + text;
		}
		formatted = text;
		applied = true;
	}

	/// <summary>
	/// The whole-number argument at the index of a format call; 0 when missing.
	/// </summary>
	private static int IntArgument(string[] args, int index)
	{
		int number;
		return index < args.Length && int.TryParse(args[index].Trim(), out number) ? number : 0;
	}
}
