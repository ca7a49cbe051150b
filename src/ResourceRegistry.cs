using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

internal sealed partial class ResourceRegistry
{
	/// <summary>
	/// Shared by all instances; the static constructor creates it before RegisterDefaultFont is called, so RegisterDefaultFont
	/// never finds it null.
	/// </summary>
	private static readonly Dictionary<ByteSequence, object> fontCache;

	private static ByteSequence defaultFontKey;

	private static object defaultDescriptor;

	/// <summary>
	/// Set once in the constructor; it may be null, since no check is made.
	/// </summary>
	private readonly ResourceOwner owner;

	private HistoryBuffer undoBuffer;

	private HistoryBuffer redoBuffer;

	private ItemCollection3 items;

	private object contentStream;

	private Vector2D2 offset;

	private Vector2D2 scale;

	private int? pendingIndex;

	private int count;

	#region PreBuild

	public ResourceRegistry(ResourceOwner resourceOwner)
	{
		owner = resourceOwner;
	}

	/// <summary>
	/// Runs once before the type is first used, creating the cache before RegisterDefaultFont runs.
	/// </summary>
	static ResourceRegistry()
	{
		fontCache = new Dictionary<ByteSequence, object>();
		RegisterDefaultFont();
	}

	#endregion
	/// <summary>
	/// Registers the default font, Helvetica 12, under the key of byte 0.
	/// </summary>
	private static void RegisterDefaultFont()
	{
		defaultFontKey = new ByteSequence(0);
		defaultDescriptor = new TextLayoutEngine(FontFamilyName.Helvetica, 12f);
		fontCache[defaultFontKey] = defaultDescriptor;
	}
}
