using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

internal sealed partial class SoundAnnotation : MarkupAnnotation
{
	private PdfReader pdfReader;

	private SoundData sound;

	private PropertyBag annotationDictionary;

	private AudioDevice icon;

	private AppearanceSettings appearance;

	#region PreBuild

	/// <summary>
	/// Reads the sound entry of the annotation dictionary. When the resolved sound dictionary has a
	/// text entry, its decoded text becomes a file name, and GetRawBytes runs on the wrapped stream before
	/// SoundData is made with that name. Otherwise an empty SoundData is made. In both paths the
	/// raw entry must be an ItemWrapper, or ArgumentNullException is thrown.
	/// </summary>
	internal SoundAnnotation(PropertyBag dictionary, PdfReader reader, Rect bounds) : base(dictionary, reader)
	{
		// The key is read twice: once resolved through PdfReader.Resolve to reach the dictionary, and
		// once raw to reach the wrapper.
		string soundKey = StringLookup.sfz(-1029307047);
		PropertyBag soundDictionary = PdfReader.Resolve(dictionary.Get(soundKey)) as PropertyBag;
		EncodedText title = PdfReader.Resolve(soundDictionary.Get(StringLookup.sfz(-1029423772))) as EncodedText;
		if (title != null)
		{
			string fileName = title.GetText();
			ItemWrapper wrapper = dictionary.Get(soundKey) as ItemWrapper;
			if (wrapper == null)
			{
				throw new ArgumentNullException();
			}
			(wrapper.GetValue() as PdfStreamObject).GetRawBytes();
			annotationDictionary = dictionary;
			pdfReader = reader;
			sound = new SoundData(fileName, true);
			return;
		}
		if ((dictionary.Get(soundKey) as ItemWrapper) == null)
		{
			throw new ArgumentNullException();
		}
		annotationDictionary = dictionary;
		pdfReader = reader;
		sound = new SoundData();
	}

	#endregion

	#region BuildMethods

	public ReviewCollection ReviewHistory
	{
		get
		{
			// Created on first read with the true flag and reused afterward; Comments builds the
			// same kind of collection with false. Both caches are fields of MarkupAnnotation.
			if (reviewHistoryCache is null)
			{
				reviewHistoryCache = new ReviewCollection(this.Page, this.GetDictionary(), true);
			}
			return reviewHistoryCache;
		}
	}

	public ReviewCollection Comments
	{
		get
		{
			if (commentsCache is null)
			{
				commentsCache = new ReviewCollection(this.Page, this.GetDictionary(), false);
			}
			return commentsCache;
		}
	}

	public SoundData Sound
	{
		get
		{
			return GetSound();
		}
		// Removes the old value under the sound key, stores a new wrapper around the sound, then
		// calls Update on the dictionary and reports with OnPropertyChanged under the same key.
		set
		{
			sound = value;
			this.GetDictionary().Remove(StringLookup.sfz(-1029307047));
			ItemWrapper wrapper = new ItemWrapper(sound);
			this.GetDictionary().Set(StringLookup.sfz(-1029307047), wrapper);
			this.GetDictionary().Update();
			this.OnPropertyChanged(StringLookup.sfz(-1029307047));
		}
	}

	public string FileName
	{
		get
		{
			// Read through GetFileName, not from the file name used to build the SoundData.
			return GetFileName();
		}
	}

	public AudioDevice Icon
	{
		get
		{
			return GetIcon();
		}
		// Writes icon.ToString() under one key, but reports the change through OnPropertyChanged under a
		// different key. The getter reads through GetIcon, not this field.
		set
		{
			icon = value;
			this.GetDictionary().SetName(StringLookup.sfz(-1029351698), icon.ToString());
			this.OnPropertyChanged(StringLookup.sfz(-1029601276));
		}
	}

	#endregion

	/// <summary>
	/// The sound the annotation plays.
	/// </summary>
	private SoundData GetSound()
	{
		return sound;
	}

	/// <summary>
	/// The file name stored in the sound dictionary (the entry the constructor reads), or an empty
	/// name when there is none.
	/// </summary>
	private string GetFileName()
	{
		PropertyBag soundDictionary = PdfReader.Resolve(this.GetDictionary().Get(StringLookup.sfz(-1029307047))) as PropertyBag;
		EncodedText title = soundDictionary == null ? null : PdfReader.Resolve(soundDictionary.Get(StringLookup.sfz(-1029423772))) as EncodedText;
		return title == null ? string.Empty : title.GetText();
	}

	/// <summary>
	/// The icon named under the key the Icon setter writes; the last icon set (Speaker at first)
	/// when the entry is absent or names no AudioDevice.
	/// </summary>
	private AudioDevice GetIcon()
	{
		NormalizedString name = PdfReader.Resolve(this.GetDictionary().Get(StringLookup.sfz(-1029351698))) as NormalizedString;
		AudioDevice device;
		return name != null && Enum.TryParse(name.GetName(), out device) ? device : icon;
	}
}
