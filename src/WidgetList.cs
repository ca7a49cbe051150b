/*
 * WidgetList: the widgets of a signature field read from a document, in the order of its kids array.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The SignatureItem widgets of a LoadedSignatureField.
/// </summary>
internal sealed class WidgetList : IEnumerable<SignatureItem>
{
	private readonly List<SignatureItem> items = new List<SignatureItem>();

	internal void Add(SignatureItem item)
	{
		items.Add(item);
	}

	public IEnumerator<SignatureItem> GetEnumerator()
	{
		return items.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
