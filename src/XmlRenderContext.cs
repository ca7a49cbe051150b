/*
 * Holds state as fields only, with no methods of its own: callers set and read the internal fields
 * directly, and the private fields keep the starting values given here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

internal sealed class XmlRenderContext : NodeSettingsBase
{
	private PropertyBag properties;

	private LoadedPdfDocument document;

	private List<NodeSettingsBase> nodes;

	internal XmlWriter Writer;

	internal XmlDocument Document;

	internal XmlDocument OutputDocument;

	/// <summary>
	/// Starts as an empty dictionary keyed by string.
	/// </summary>
	private Dictionary<string, PdfStreamObject> contentStreams = new Dictionary<string, PdfStreamObject>();

	/// <summary>
	/// Has no initializer, so it starts at 0, as lastIndex does.
	/// </summary>
	private int currentIndex;

	private int lastIndex;

	private ValueList values = new ValueList();

	/// <summary>
	/// Nesting level counts from 1, not 0.
	/// </summary>
	private int level = 1;

	private List<string> names = new List<string>();

	private float currentX;

	private float currentY;

	private FloatPoint position;

	private Visibility visibility;

	private bool isClosed;

	/// <summary>
	/// Starts at AssetIndex.Default, as PreferredUnit does.
	/// </summary>
	internal AssetIndex DefaultUnit = AssetIndex.Default;

	private BoxBase box;

	internal GeneratedPdfDocument TargetDocument;

	internal bool HasStart;

	/// <summary>
	/// Start, end and fill points begin as FloatPoint.Empty, with HasStart and HasEnd false until
	/// they are set.
	/// </summary>
	internal FloatPoint StartPoint = FloatPoint.Empty;

	internal float OffsetX;

	internal float OffsetY;

	internal float Width;

	/// <summary>
	/// Starts as an empty list rather than null, as Extents does.
	/// </summary>
	internal List<float> Offsets = new List<float>();

	internal bool HasEnd;

	internal FloatPoint EndMode = FloatPoint.Empty;

	/// <summary>
	/// Has no initializer, so it starts at 0.
	/// </summary>
	internal float Opacity;

	internal AssetIndex PreferredUnit = AssetIndex.Default;

	private StyleEntry style;

	internal List<float> Extents = new List<float>();

	private bool isOpen;

	private string currentName = string.Empty;

	internal int GroupLevel;

	internal ExtensionSettings Theme;

	internal FloatPoint FillMode = FloatPoint.Empty;
}
