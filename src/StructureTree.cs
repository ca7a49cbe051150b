/*
 * The engine's structure tree for tagged content: the structure elements opened and not yet
 * closed, the next free structure id (continuing a loaded document's /StructTreeRoot), and the
 * exception for an element that a tagged document cannot take untagged.
 */
using System.Collections.Generic;

internal sealed class StructureTree
{
	private readonly List<string> open = new List<string>();

	private bool tagged;

	private int nextId;

	/// <summary>
	/// Continues a loaded document's tree: tagged when its catalog has a /StructTreeRoot, numbering
	/// after the root's /ParentTreeNextKey.
	/// </summary>
	internal void Load(PropertyBag catalog)
	{
		PropertyBag root = catalog == null ? null : PdfReader.Resolve(catalog.Get("StructTreeRoot")) as PropertyBag;
		if (root == null)
		{
			return;
		}
		tagged = true;
		NumericValue next = PdfReader.Resolve(root.Get("ParentTreeNextKey")) as NumericValue;
		if (next != null && next.ToInt32() > nextId)
		{
			nextId = next.ToInt32();
		}
	}

	/// <summary>
	/// Numbers new content after the highest /StructParents of the pages under the given node.
	/// </summary>
	internal void SetNextId(PropertyBag node)
	{
		if (node == null)
		{
			return;
		}
		NumericValue id = PdfReader.Resolve(node.Get("StructParents")) as NumericValue;
		if (id != null && id.ToInt32() >= nextId)
		{
			nextId = id.ToInt32() + 1;
		}
		ValueList kids = PdfReader.Resolve(node.Get("Kids")) as ValueList;
		for (int i = 0; kids != null && i < kids.Size(); i++)
		{
			SetNextId(PdfReader.Resolve(kids[i]) as PropertyBag);
		}
	}

	internal bool IsTagged()
	{
		return tagged;
	}

	internal void SetTagged(bool value)
	{
		tagged = value;
	}

	internal void Begin(string type)
	{
		open.Add(type);
		nextId++;
	}

	internal void End()
	{
		if (open.Count > 0)
		{
			open.RemoveAt(open.Count - 1);
		}
	}

	/// <summary>
	/// The open structure elements.
	/// </summary>
	internal StructureTree GetElementStructures()
	{
		return this;
	}

	/// <summary>
	/// Closes the innermost open element, the one the failing element was added under, and
	/// gives back the exception to throw.
	/// </summary>
	internal SelectPdf.Universal.PdfDocumentException RemoveElementStructureAndThrowException(SelectPdf.Universal.PdfDocumentException error)
	{
		End();
		return error;
	}

	/// <summary>
	/// The exception for an error code and its arguments.
	/// </summary>
	internal SelectPdf.Universal.PdfDocumentException GetResourceResolver(ErrorCode code, object[] args)
	{
		return new SelectPdf.Universal.PdfDocumentException(code + ": " + string.Join(", ", args));
	}
}
