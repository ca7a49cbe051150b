/*
 * Builds page content objects, either fresh from a size or rectangle, or around an existing
 * content stream, and works out the page size, position and box entries from the inputs. New pages
 * create a PdfStreamObject, apply the size or rectangle through SetSize or SetBounds, then call MarkAsForm(). Pages
 * built from bytes also copy the stream and resources into the new content. Wrapping an existing
 * stream reads its box entry and, optionally, its matrix to derive pageSize, and the stream-based
 * constructors end by setting initialized.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

/// <summary>
/// Represents a PDF document page.
/// </summary>
internal sealed partial class FormXObject : StyleBase, ColumnSpecBase
{
	private ContentGraphics layoutEngine;

	internal PdfStreamObject content;

	internal bool hasOwnContent;

	internal CssRules metadata;

	private AssetIndex pageSize;

	private bool initialized;

	/// <summary>
	/// Defaults to true; only the size-and-autoFit constructor changes it.
	/// </summary>
	internal bool autoFit = true;

	internal bool preserveOriginal;

	internal bool hasBorder;

	internal bool hasFill;

	private string label;

	private bool isFlattened;

	private bool isTemplate;

	private bool isTagged;

	/// <summary>
	/// Starts at the origin and is moved only when a constructor finds positive box offsets or a
	/// transformed size whose second component truncates to zero.
	/// </summary>
	internal FloatPoint position = new FloatPoint(0f, 0f);

	internal bool hasMatrix;

	internal bool hasClip;

	/// <summary>
	/// Size of the stored box as read, before any matrix is applied; set only by the matrix-aware
	/// constructor.
	/// </summary>
	private AssetIndex boxSize;

	/// <summary>
	/// Set only when both offsets of the page's GetMediaBox() box are positive.
	/// </summary>
	internal bool hasSize;

	internal bool hasOffset;

	internal bool isRotated;

	internal bool isScaled;

	private List<string> fontNames;

	/// <summary>
	/// Taken from the animation info in the byte-stream constructor; other constructors leave it
	/// null.
	/// </summary>
	private Dictionary<string, ConcurrentDictionary<char, char>> charMaps;

	internal bool needsLayout;

	/// <summary>
	/// Initializes a new instance of the FormXObject class.
	/// </summary>
	/// <param name="size">The page size.</param>
	/// <param name="autoFit">Whether the content is fitted automatically.</param>
	internal FormXObject(AssetIndex size, bool autoFit) : this(size.GetWidth(), size.GetHeight())
	{
		// Runs after the chained constructor, so the size has already been applied while autoFit
		// still held its default of true.
		this.autoFit = autoFit;
	}

	/// <summary>
	/// Initializes a new instance of the FormXObject class.
	/// </summary>
	/// <param name="width">The width.</param>
	/// <param name="height">The height.</param>
	public FormXObject(float width, float height)
	{
		// The content object is made first, then the size is applied and MarkAsForm() runs, the same
		// order every new-page constructor follows.
		content = new PdfStreamObject();
		SetSize(new AssetIndex(width, height));
		MarkAsForm();
	}

	/// <summary>
	/// Initializes a new instance of the FormXObject class.
	/// </summary>
	/// <param name="x">The first rectangle value.</param>
	/// <param name="y">The second rectangle value.</param>
	/// <param name="width">The third rectangle value.</param>
	/// <param name="height">The fourth rectangle value.</param>
	public FormXObject(float x, float y, float width, float height)
	{
		content = new PdfStreamObject();
		// The four values are packed into one rectangle so position and size are applied together
		// through SetBounds.
		Rect rrn = new Rect(x, y, width, height);
		SetBounds(rrn);
		MarkAsForm();
	}

	/// <summary>
	/// Initializes a new instance of the FormXObject class using existing dictionary.
	/// </summary>
	/// <param name="location">The page location.</param>
	/// <param name="size">The page size.</param>
	/// <param name="stream">The content stream.</param>
	/// <param name="resources">The resources dictionary.</param>
	/// <param name="keepOriginal">Whether the original page boxes are preserved.</param>
	/// <param name="renderer">The renderer.</param>
	internal FormXObject(FloatPoint location, AssetIndex size, MemoryStream stream, PropertyBag resources, bool keepOriginal, DocumentRenderer renderer)
	{
		// A size equal to AssetIndex.Default is rejected with ArgumentException and a null stream with
		// ArgumentNullException, before any content is created.
		if (size == AssetIndex.Default)
		{
			throw new ArgumentException(StringLookup.sfz(-1029612434));
		}
		if (stream == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029612636));
		}
		content = new PdfStreamObject();
		PageSession page = null;
		// Original boxes are consulted only when keepOriginal is set and the renderer is a
		// PageSession; otherwise page stays null and the size or location decides.
		if (keepOriginal)
		{
			page = renderer as PageSession;
		}
		// First choice is the GetCropBox() box: if either offset is positive, the crop rectangle from
		// GetVisibleBox() is stored under the box key and used for position and size.
		if (page != null && (page.GetCropBox().GetX() > 0f || page.GetCropBox().GetY() > 0f))
		{
			Rect cropBox = page.GetVisibleBox();
			ValueList css = ValueList.FromRect(cropBox);
			((PropertyBag)content)[StringLookup.sfz(-1029333675)] = css;
			hasMatrix = true;
			// The position moves only when both offsets are positive; with just one positive it
			// stays at the origin.
			if (page.GetCropBox().GetX() > 0f && page.GetCropBox().GetY() > 0f)
			{
				position = new FloatPoint(cropBox.GetX(), cropBox.GetY());
			}
			SetBounds(position, cropBox.GetSize());
		}
		else if (page != null && (page.GetMediaBox().GetX() > 0f || page.GetMediaBox().GetY() > 0f))
		{
			// The GetMediaBox() box is used only when GetX() is less than GetY(); otherwise the plain size
			// is applied.
			if (page.GetMediaBox().GetX() < page.GetMediaBox().GetY())
			{
				Rect box = page.GetMediaBox();
				ValueList values = ValueList.FromRect(box);
				// A box whose GetY() is positive, larger than GetWidth() and equal to GetHeight() is stored as
				// 0, 0, GetWidth(), GetY(). For example, GetX 0, GetY 100, GetWidth 50, GetHeight 100 becomes the
				// list 0, 0, 50, 100.
				if (box.GetY() > 0f && box.GetWidth() > 0f && box.GetY() > box.GetWidth() && box.GetY() == box.GetHeight() && values != null && values.Count() > 3)
				{
					(values[0] as NumericValue).SetValue(0f);
					(values[1] as NumericValue).SetValue(0f);
					(values[2] as NumericValue).SetValue(box.GetWidth());
					(values[3] as NumericValue).SetValue(box.GetY());
				}
				((PropertyBag)content)[StringLookup.sfz(-1029333675)] = values;
				hasMatrix = true;
				if (page.GetMediaBox().GetX() > 0f || page.GetMediaBox().GetY() > 0f)
				{
					position = new FloatPoint(box.GetX(), box.GetY());
					// Both offsets positive gives a page size with hasSize set; otherwise a size
					// is still recorded when GetY() differs from GetHeight(), but hasSize stays false.
					if (page.GetMediaBox().GetX() > 0f && page.GetMediaBox().GetY() > 0f)
					{
						pageSize = new AssetIndex(box.GetWidth(), box.GetHeight());
						hasSize = true;
					}
					else if (page.GetMediaBox().GetY() != page.GetMediaBox().GetHeight() && page.GetMediaBox().GetY() > 0f)
					{
						pageSize = new AssetIndex(box.GetWidth(), box.GetHeight());
					}
				}
			}
			else
			{
				SetSize(size);
			}
		}
		else if (location.GetX() < 0f || location.GetY() < 0f)
		{
			// A negative location component keeps the location by applying it together with the
			// size.
			SetBounds(location, size);
		}
		else
		{
			SetSize(size);
		}
		// MarkAsForm() runs after the size is settled and before the bytes are copied in.
		MarkAsForm();
		// MemoryStream.WriteTo copies the whole buffer regardless of the stream's current
		// position.
		stream.WriteTo(content.GetDataStream());
		// Resources are copied into a new property bag for the content and also kept as metadata;
		// null resources leave both unset.
		if (resources != null)
		{
			((PropertyBag)content)[StringLookup.sfz(-1029361722)] = new PropertyBag(resources);
			metadata = new CssRules(resources);
		}
		preserveOriginal = keepOriginal;
		PdfDocumentBase info = null;
		ViewHost host = renderer as ViewHost;
		if (host != null)
		{
			// The host's first non-null source wins, in the order GetGeneratedDocument(), GetLoadedDocument(), then the
			// document's GetDocument(); a PageSession with its own GetDocument() value overrides all of them.
			info = host.GetGeneratedDocument() ?? host.GetLoadedDocument() ?? host.sip()?.GetDocument();
		}
		PageSession session = renderer as PageSession;
		if (session != null && session.GetDocument() != null)
		{
			info = session.GetDocument();
		}
		fontNames = info?.GetFontNames();
		charMaps = info?.GetCharMaps();
		initialized = true;
	}

	/// <summary>
	/// Initializes a new instance of the FormXObject class using existing dictionary.
	/// </summary>
	/// <param name="size">The page size.</param>
	/// <param name="stream">The content stream.</param>
	/// <param name="resources">The resources dictionary.</param>
	internal FormXObject(AssetIndex size, MemoryStream stream, PropertyBag resources)
	{
		// Same checks as the constructor above, but the size is always applied as given and no
		// page boxes or font data are read.
		if (size == AssetIndex.Default)
		{
			throw new ArgumentException(StringLookup.sfz(-1029612434));
		}
		if (stream == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029612591));
		}
		content = new PdfStreamObject();
		SetSize(size);
		MarkAsForm();
		stream.WriteTo(content.GetDataStream());
		if (resources != null)
		{
			((PropertyBag)content)[StringLookup.sfz(-1029361722)] = new PropertyBag(resources);
			metadata = new CssRules(resources);
		}
		initialized = true;
	}

	/// <summary>
	/// Initializes a new instance of the FormXObject class using existing dictionary.
	/// </summary>
	/// <param name="stream">The existing content stream.</param>
	internal FormXObject(PdfStreamObject stream)
	{
		if (stream == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029612582));
		}
		content = stream;
		// MarkAsForm() runs only when one of the two expected keys is missing, so a stream that has both
		// keeps its entries.
		if (!stream.ContainsKey(StringLookup.sfz(-1029353013)) || !stream.ContainsKey(StringLookup.sfz(-1029433788)))
		{
			MarkAsForm();
		}
		NodeValue value = PdfReader.Resolve(content.Get(StringLookup.sfz(-1029333675)));
		Rect rrn = default;
		if (value != null)
		{
			ValueList box = value as ValueList;
			// A box list with fewer than four entries, or none at all, leaves the default
			// rectangle, so pageSize comes from an empty rect.
			if (box != null && box.Count() > 3)
			{
				rrn = box.ToRect();
			}
		}
		pageSize = rrn.GetSize();
		initialized = true;
	}

	/// <summary>
	/// Initializes a new instance of the FormXObject class using existing dictionary.
	/// </summary>
	/// <param name="stream">The existing content stream.</param>
	/// <param name="applyMatrix">Whether the stored matrix is applied.</param>
	/// <param name="bounds">The bounds used when no matrix is stored.</param>
	internal FormXObject(PdfStreamObject stream, bool applyMatrix, ValueList bounds = null)
	{
		if (stream == null)
		{
			// Unlike the other stream constructors, a null stream here raises
			// NullReferenceException.
			throw new NullReferenceException(StringLookup.sfz(-1029612601));
		}
		content = stream;
		Rect box = Rect.Empty;
		ValueList mediaBox = PdfReader.Resolve(stream.Get(StringLookup.sfz(-1029333675))) as ValueList;
		// Without a box entry the rectangle stays Rect.Empty and boxSize keeps its default.
		if (mediaBox != null)
		{
			box = mediaBox.ToRect();
			boxSize = box.GetSize();
		}
		if (applyMatrix)
		{
			ValueList matrix = PdfReader.Resolve(stream.Get(StringLookup.sfz(-1029332402))) as ValueList;
			if (matrix != null)
			{
				// Matrix entries that are not numbers stay 0 in the copied array.
				float[] array = new float[matrix.Count()];
				for (int i = 0; i < matrix.Count(); i++)
				{
					NumericValue number = matrix.GetItems()[i] as NumericValue;
					if (number != null)
					{
						array[i] = number.ToSingle();
					}
				}
				Rect transformed = GetTransformedBounds(box, array);
				pageSize = transformed.GetSize();
				// Both components truncate to zero (0.9 counts as zero), so the plain box size is
				// used instead of the transformed one.
				if ((int)pageSize.GetWidth() == 0 && (int)pageSize.GetHeight() == 0)
				{
					pageSize = box.GetSize();
					// A matrix of the form -1, b, c, -1, 0, 0 takes its last two entries from box
					// items 2 and 3 and is written back. With a box of 0, 0, 612, 792 it becomes
					// -1, b, c, -1, 612, 792.
					if (mediaBox != null && array != null && array.Length > 5 && (int)array[0] == -1 && (int)array[3] == -1 && array[4] == 0f && array[5] == 0f)
					{
						array[4] = (mediaBox[2] as NumericValue).ToSingle();
						array[5] = (mediaBox[3] as NumericValue).ToSingle();
						((PropertyBag)stream)[StringLookup.sfz(-1029332402)] = new ValueList(array);
					}
				}
				else if ((int)pageSize.GetHeight() == 0)
				{
					// Only the second component is zero: use the box size and move position to the
					// box corner from GetLocation().
					pageSize = box.GetSize();
					position = box.GetLocation();
				}
			}
			else if (bounds != null && mediaBox != null && box.GetWidth() == 1f && box.GetHeight() == 1f)
			{
				// With no stored matrix, bounds given and a 1 by 1 box, a scale is derived from
				// bounds against the box, starting from the identity matrix.
				double[] identity = new double[6]
				{
					1.0,
					0.0,
					0.0,
					1.0,
					0.0,
					0.0
				};
				double[] result = GetScaleMatrix(bounds, mediaBox, identity);
				if (result != null && result.Length != 0)
				{
					// Only entries 0 and 3 of the result are kept, giving a pure scale matrix that
					// is stored and also used as the page size; an empty or null result falls back
					// to the box size.
					float scaleX = (float)result[0];
					float scaleY = (float)result[3];
					stream.Set(StringLookup.sfz(-1029332402), new ValueList(new float[6]
					{
						scaleX,
						0f,
						0f,
						scaleY,
						0f,
						0f
					}));
					pageSize = new AssetIndex(scaleX, scaleY);
				}
				else
				{
					pageSize = box.GetSize();
				}
			}
			else
			{
				pageSize = box.GetSize();
			}
		}
		else
		{
			pageSize = box.GetSize();
		}
		initialized = true;
	}

	/// <summary>
	/// Initializes a new instance of the FormXObject class.
	/// </summary>
	private FormXObject()
	{
		// Only the content object is created; size, box entries and initialized are left at their
		// defaults.
		content = new PdfStreamObject();
	}

	/// <summary>
	/// The size of the content (its box), as the constructors and SetSize set it.
	/// </summary>
	internal AssetIndex GetSize()
	{
		return pageSize;
	}
	/// <summary>
	/// The layout engine the content is drawn with; null until one is attached.
	/// </summary>
	internal ContentGraphics GetGraphics()
	{
		return layoutEngine;
	}

	/// <summary>
	/// Sets the size, keeping the position, and writes the box entry.
	/// </summary>
	internal void SetSize(AssetIndex size)
	{
		SetBounds(new Rect(position, size));
	}

	/// <summary>
	/// Sets position and size together and writes the box entry.
	/// </summary>
	internal void SetBounds(FloatPoint location, AssetIndex size)
	{
		SetBounds(new Rect(location, size));
	}

	/// <summary>
	/// Takes position and size from the rectangle and writes it as the box entry
	/// [x y x+width y+height].
	/// </summary>
	internal void SetBounds(Rect rect)
	{
		position = rect.GetLocation();
		pageSize = rect.GetSize();
		((PropertyBag)content)[StringLookup.sfz(-1029333675)] = ValueList.FromRect(rect);
	}

	/// <summary>
	/// Marks the content as a form XObject (its type and subtype entries).
	/// </summary>
	internal void MarkAsForm()
	{
		((PropertyBag)content)[StringLookup.sfz(-1029353013)] = new NormalizedString("XObject");
		((PropertyBag)content)[StringLookup.sfz(-1029433788)] = new NormalizedString("Form");
	}

	/// <summary>
	/// The rectangle covering the box's four corners mapped through the matrix [a b c d e f]
	/// (x' = a x + c y + e, y' = b x + d y + f); a matrix of fewer than six entries leaves the box.
	/// </summary>
	internal Rect GetTransformedBounds(Rect box, float[] matrix)
	{
		if (matrix == null || matrix.Length < 6)
		{
			return box;
		}
		float[] xs = new float[] { box.GetX(), box.GetX() + box.GetWidth() };
		float[] ys = new float[] { box.GetY(), box.GetY() + box.GetHeight() };
		float left = float.MaxValue;
		float bottom = float.MaxValue;
		float right = float.MinValue;
		float top = float.MinValue;
		foreach (float x in xs)
		{
			foreach (float y in ys)
			{
				float tx = matrix[0] * x + matrix[2] * y + matrix[4];
				float ty = matrix[1] * x + matrix[3] * y + matrix[5];
				left = Math.Min(left, tx);
				bottom = Math.Min(bottom, ty);
				right = Math.Max(right, tx);
				top = Math.Max(top, ty);
			}
		}
		return Rect.FromEdges(left, bottom, right, top);
	}

	/// <summary>
	/// The matrix that scales the box to the size of the bounds: the given matrix with entries 0
	/// and 3 multiplied by the width and height ratios. Null when either list has fewer than four
	/// entries or the box has no width or height.
	/// </summary>
	internal double[] GetScaleMatrix(ValueList bounds, ValueList box, double[] matrix)
	{
		if (bounds == null || box == null || matrix == null || matrix.Length < 4 || bounds.Count() < 4 || box.Count() < 4)
		{
			return null;
		}
		Rect target = bounds.ToRect();
		Rect source = box.ToRect();
		if (source.GetWidth() == 0f || source.GetHeight() == 0f)
		{
			return null;
		}
		double[] result = (double[])matrix.Clone();
		result[0] *= (double)target.GetWidth() / source.GetWidth();
		result[3] *= (double)target.GetHeight() / source.GetHeight();
		return result;
	}

	/// <summary>
	/// The graphics states (ExtGState entries) made for this content.
	/// </summary>
	private List<GraphicsStateEntry> graphicsStates;

	/// <summary>
	/// Makes a new graphics state for this content and lists it with the content's graphics states.
	/// </summary>
	internal GraphicsStateEntry CreateGState()
	{
		if (graphicsStates == null)
		{
			graphicsStates = new List<GraphicsStateEntry>();
		}
		GraphicsStateEntry state = new GraphicsStateEntry();
		graphicsStates.Add(state);
		return state;
	}
}
