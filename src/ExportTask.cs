/*
 * Attachment annotation whose two constructors reject a null destination, pass the dictionary to
 * LoadFrom and keep the reader for later lookups. FileName and DestinationArray setters resolve the "F"
 * entry of GetDictionary() through the reader and write into the resolved dictionaries. They then call Update
 * on GetDictionary() and pass the property name to OnPropertyChanged. Without "F", FileName does nothing, while
 * DestinationArray still rebuilds its list.
 */
using System;

internal sealed partial class ExportTask : MarkupAnnotation
{
	internal ExportTask(PropertyBag dictionary, PdfReader reader, Rect bounds, string destination)
		: base(dictionary, reader)
	{
		if (destination == null)
		{
			throw new ArgumentNullException("destination");
		}
		this.LoadFrom(dictionary);
		this.reader = reader;
		// This constructor wraps destination in a FileFontSource.
		this.fileSource = new FileFontSource(destination, true);
	}

	internal ExportTask(PropertyBag dictionary, PdfReader reader, ValueList values, Rect bounds, string destination)
		: base(dictionary, reader)
	{
		if (destination == null)
		{
			throw new ArgumentNullException("destination");
		}
		this.LoadFrom(dictionary);
		this.reader = reader;
		// Here destination is only null-checked; the value list goes to SetDestinationList instead.
		this.SetDestinationList(values);
	}

	public string FileName
	{
		get
		{
			return this.GetFileName();
		}
		set
		{
			PropertyBag fileSpec = this.GetDictionary();
			// Without an "F" entry the setter writes nothing and never reaches OnPropertyChanged.
			if (this.GetDictionary().ContainsKey("F"))
			{
				fileSpec = this.reader.ResolveObject(this.GetDictionary().Get("F")) as PropertyBag;
				PropertyBag stream = this.reader.ResolveObject(fileSpec.Get("FS")) as PropertyBag;
				// The name is written under "FS", and under "UF" only when that key already
				// exists.
				stream.SetString("FS", value);
				if (stream.ContainsKey("UF"))
				{
					stream.SetString("UF", value);
				}
				this.GetDictionary().Update();
				this.OnPropertyChanged("FileName");
			}
		}
	}

	public int[] DestinationArray
	{
		get
		{
			return this.GetDestinationArray();
		}
		set
		{
			if (value == null)
			{
				throw new NullReferenceException(StringLookup.sfz(-1029600229));
			}
			// The comparison is by reference, so reassigning the same array skips the rebuild even
			// if its elements changed. OnPropertyChanged below still runs.
			if (value != this.destination)
			{
				this.destination = value;
				if (this.GetDestinationList() != null)
				{
					this.GetDestinationList().Clear();
				}
				else
				{
					this.SetDestinationList(new ValueList());
				}
				// Builds a PDF XYZ destination from the first three elements, so value needs at
				// least three. {3, 100, 700} yields 2, XYZ, 100, 700 and an empty entry.
				this.GetDestinationList().Add(new NumericValue(value[0] - 1));
				this.GetDestinationList().Add(new NormalizedString("XYZ"));
				this.GetDestinationList().Add(new NumericValue(value[1]));
				this.GetDestinationList().Add(new NumericValue(value[2]));
				this.GetDestinationList().Add(new EmptyValue());
				PropertyBag fileSpec = this.GetDictionary();
				if (this.GetDictionary().ContainsKey("F"))
				{
					fileSpec = (this.reader.ResolveObject(this.GetDictionary().Get("F")) as PropertyBag);
					// The "EF" entry is cleared through Remove and then set to the rebuilt list.
					fileSpec.Remove("EF");
					fileSpec.Set("EF", this.GetDestinationList());
					if (fileSpec.ContainsKey("UF"))
					{
						fileSpec["RelationshipType"] = new NormalizedString("Alternative");
					}
					this.GetDictionary().Update();
				}
			}
			this.OnPropertyChanged("DestinationArray");
		}
	}

	private int[] destination;

	private PdfReader reader;

	private FileFontSource fileSource;

	private ValueList destinationList;

	/// <summary>
	/// The destination in the target file: [page index, /XYZ, left, top, zoom].
	/// </summary>
	private ValueList GetDestinationList()
	{
		return destinationList;
	}

	private void SetDestinationList(ValueList values)
	{
		destinationList = values;
	}

	/// <summary>
	/// The target file's name, read where the FileName setter writes it (under "FS" in the
	/// file specification's "FS" entry); null when the annotation has no "F" entry.
	/// </summary>
	private string GetFileName()
	{
		if (!GetDictionary().ContainsKey("F"))
		{
			return null;
		}
		PropertyBag fileSpec = reader.ResolveObject(GetDictionary().Get("F")) as PropertyBag;
		PropertyBag stream = fileSpec == null ? null : reader.ResolveObject(fileSpec.Get("FS")) as PropertyBag;
		EncodedText name = stream == null ? null : reader.ResolveObject(stream.Get("FS")) as EncodedText;
		return name == null ? null : name.GetText();
	}

	/// <summary>
	/// The destination as the DestinationArray setter takes it (page number from 1, left, top),
	/// read from the destination list; the last array set when there is no list.
	/// </summary>
	private int[] GetDestinationArray()
	{
		ValueList values = GetDestinationList();
		if (values == null || values.Count() < 4)
		{
			return destination;
		}
		int[] result = new int[3];
		for (int i = 0; i < 3; i++)
		{
			NumericValue number = reader.ResolveObject(values[i == 0 ? 0 : i + 1]) as NumericValue;
			result[i] = number == null ? 0 : number.ToInt32();
		}
		result[0]++;
		return result;
	}
}
