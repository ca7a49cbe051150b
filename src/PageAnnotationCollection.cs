/*
 * Holds a renderer and a property bag and loads from the renderer when one is given. The locks are
 * static, so every instance shares them.
 */
using System;
using System.Collections.Generic;

internal sealed partial class PageAnnotationCollection : ObjectEnumerable
{
	public PageAnnotationCollection()
	{
	}

	/// <summary>
	/// A null renderer throws, so the later null test always passes and Load always runs.
	/// </summary>
	public PageAnnotationCollection(DocumentRenderer renderer)
	{
		if (renderer == null)
		{
			throw new ArgumentNullException(StringLookup.Get(-1029568548));
		}
		this.renderer = renderer;
		DocumentRenderer current = renderer;
		if (current != null)
		{
			this.Load(current);
		}
	}

	/// <summary>
	/// The encoded flag is set before Load runs, so loading can already see it.
	/// </summary>
	internal PageAnnotationCollection(DocumentRenderer renderer, bool encoded)
	{
		if (renderer == null)
		{
			throw new ArgumentNullException(StringLookup.Get(-1029568567));
		}
		this.renderer = renderer;
		DocumentRenderer current = renderer;
		if (current != null)
		{
			this.encoded = encoded;
			this.Load(current);
		}
	}

	internal PropertyBag Properties = new PropertyBag();

	private DocumentRenderer renderer;

	internal bool IsLoaded;

	private int count;

	private List<string> names = new List<string>();

	private bool initialized;

	private static object syncRoot = new object();

	private bool processed;

	private int position;

	private Dictionary<ItemWrapper, PropertyBag> cache;

	private static object cacheLock = new object();

	internal bool IsStrict;

	private bool encoded;

	/// <summary>
	/// Lists the annotation dictionaries of the renderer's page (its /Annots entry), each resolved
	/// once; those reached through a reference are also kept by that reference.
	/// </summary>
	private void Load(DocumentRenderer source)
	{
		ValueList annotations = PdfReader.Resolve(source.GetRoot().Get(StringLookup.sfz(-1029363602))) as ValueList;
		if (annotations != null)
		{
			cache = new Dictionary<ItemWrapper, PropertyBag>();
			for (int i = 0; i < annotations.Count(); i++)
			{
				PropertyBag annotation = PdfReader.Resolve(annotations[i]) as PropertyBag;
				if (annotation == null)
				{
					continue;
				}
				ItemWrapper reference = annotations[i] as ItemWrapper;
				if (!ReferenceEquals(reference, null))
				{
					cache[reference] = annotation;
				}
				GetItems().Add(annotation);
				count++;
			}
		}
		IsLoaded = true;
	}
}
