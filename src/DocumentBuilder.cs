/*
 * Builds a new tagged structure for a target document by copying structure elements from one or
 * more source readers. BuildDocument first pairs nested images between source pages and the link
 * images. It then walks each source root's kids, plus elements recovered from its parent tree,
 * through CreateAnnotatedRef. While it walks, it fills a fresh BuildContext with marked-content
 * slots, kinds, aliases and named targets. After the walk it numbers images and annotations,
 * rewrites content streams through ComparisonTables, adds list-numbering attributes, repairs
 * heading levels, sorts and writes the parent tree, and builds the role map. AddLinkEntry must run
 * before BuildDocument, and EmitOutput is called separately to set the title and write the
 * metadata stream.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

internal sealed partial class DocumentBuilder
{
	/// <summary>
	/// Identity equality for PropertyBag. RuntimeHelpers.GetHashCode ignores any GetHashCode the
	/// type defines, so two distinct bags with equal contents stay separate keys in ReferenceGraph
	/// and VisitedRefs.
	/// </summary>
	private sealed class NodeReferenceComparer : IEqualityComparer<PropertyBag>
	{
		internal static readonly NodeReferenceComparer Instance = new NodeReferenceComparer();

		public bool Equals(PropertyBag left, PropertyBag right)
		{
			return (object)left == right;
		}

		public int GetHashCode(PropertyBag value)
		{
			return RuntimeHelpers.GetHashCode(value);
		}
	}

	/// <summary>
	/// Generic identity comparer used by every dictionary and set in BuildDocument keyed by
	/// PdfStreamObject, PropertyBag or PdfReader. Lookups match only the same object instance,
	/// whatever Equals those types define.
	/// </summary>
	private sealed class ReferenceComparer<T0> : IEqualityComparer<T0> where T0 : class
	{
		public bool Equals(T0 left, T0 right)
		{
			return (object)left == (object)right;
		}

		public int GetHashCode(T0 value)
		{
			return RuntimeHelpers.GetHashCode(value);
		}
	}

	[Serializable]
	private sealed partial class OrderComparison
	{
		public static readonly OrderComparison Instance = new OrderComparison();

		/// <summary>
		/// Static, so it is shared by all builders. The sort in BuildDocument fills it from
		/// Instance.agkl the first time and reuses it afterwards.
		/// </summary>
		public static Comparison<KeyValuePair<int, NodeValue>> SortComparison;
	}

	/// <summary>
	/// Holds all state for one BuildDocument call. A new instance is made per call, so slots,
	/// counters and caches never carry over between documents.
	/// </summary>
	private sealed class BuildContext
	{
		/// <summary>
		/// Keeps the insertion order of images that received slots through AddSortedEntry.
		/// Parent-tree numbers are handed out by walking this list, so numbering follows the order
		/// in which content was first linked.
		/// </summary>
		public readonly List<PdfStreamObject> ImagesWithSlots = new List<PdfStreamObject>();

		/// <summary>
		/// Maps each image to its slots: marked-content id to the reference of the element that
		/// owns it. Keys are sorted so ProcessEntries can find the highest id and the dense slot
		/// array can be filled in order.
		/// </summary>
		public readonly Dictionary<PdfStreamObject, SortedDictionary<int, NodeValue>> SlotsByImage;

		/// <summary>
		/// Insertion order for images that got slots through AddTypedEntry, meaning references
		/// whose stream differs from the owning page image.
		/// </summary>
		public readonly List<PdfStreamObject> ImagesWithReturns = new List<PdfStreamObject>();

		/// <summary>
		/// Slot table for ImagesWithReturns, built the same way as SlotsByImage but kept apart so
		/// those streams get their own parent-tree numbers.
		/// </summary>
		public readonly Dictionary<PdfStreamObject, SortedDictionary<int, NodeValue>> ReturnSlotsByImage;

		/// <summary>
		/// Maps a source nested image to the target image of the same resource name, as found by
		/// LinkResources. The first mapping found is kept, and AppendLink uses it to redirect
		/// references.
		/// </summary>
		public readonly Dictionary<PdfStreamObject, PdfStreamObject> ImageReplacements;

		/// <summary>
		/// Target images reached by LinkResources. After numbering, each one loses its number entry
		/// unless it has return slots, and each one is passed to StripImageMetadata.
		/// </summary>
		public readonly List<PdfStreamObject> LinkedImages = new List<PdfStreamObject>();

		/// <summary>
		/// Pairs of parent-tree number and value. The list is sorted and flattened into the nums
		/// array at the end of BuildDocument.
		/// </summary>
		public readonly List<KeyValuePair<int, NodeValue>> Entries = new List<KeyValuePair<int, NodeValue>>();

		/// <summary>
		/// Every kind written into the new tree. Kinds that are not reserved get a role-map entry
		/// built from GetCanonicalName.
		/// </summary>
		public readonly Dictionary<string, bool> UsedKinds = new Dictionary<string, bool>();

		/// <summary>
		/// Role-map aliases from the source roots. When several readers define the same key, the
		/// first one wins. LookupAlias follows these before any kind test.
		/// </summary>
		public readonly Dictionary<string, string> Aliases = new Dictionary<string, string>();

		/// <summary>
		/// The next free parent-tree number. Images, annotations and pending members all draw from
		/// this one counter, and its final value is written to the root after all numbers are
		/// assigned.
		/// </summary>
		public int NextIndex;

		/// <summary>
		/// Elements whose own kids are spliced into their parent by ExpandNodes instead of becoming
		/// a separate element.
		/// </summary>
		public readonly HashSet<PropertyBag> SingleValueNodes = new HashSet<PropertyBag>();

		/// <summary>
		/// Nested elements whose kind is replaced when CreateAnnotatedRef reaches them later in the
		/// same walk.
		/// </summary>
		public readonly HashSet<PropertyBag> MergedNodes = new HashSet<PropertyBag>();

		/// <summary>
		/// Title inherited by descendants while CreateAnnotatedRef descends. It is saved before the
		/// children are walked and restored after, so it never leaks to siblings.
		/// </summary>
		public string PendingName;

		/// <summary>
		/// The first element of the target kind created under a given pending name.
		/// LinkNamedEntries attaches members to it by name.
		/// </summary>
		public readonly Dictionary<string, PropertyBag> NamedTargets = new Dictionary<string, PropertyBag>();

		/// <summary>
		/// The first element created with a given title, whatever its kind. LinkNamedEntries falls
		/// back to it and forces its kind.
		/// </summary>
		public readonly Dictionary<string, PropertyBag> FallbackTargets = new Dictionary<string, PropertyBag>();

		/// <summary>
		/// The table from ComparisonTables.GetPaintingByMcid, cached per stream so each stream is read at most
		/// once by CanLinkAt. A null table is cached too.
		/// </summary>
		public readonly Dictionary<PdfStreamObject, Dictionary<int, bool>> MarkedContentCache;

		/// <summary>
		/// Marked-content ids to remove from each stream, collected by CanLinkAt and applied in one
		/// rewrite per stream.
		/// </summary>
		public readonly Dictionary<PdfStreamObject, List<int>> PendingRemovals;

		/// <summary>
		/// Streams that have pending removals, in first-seen order.
		/// </summary>
		public readonly List<PdfStreamObject> ImagesToRewrite = new List<PdfStreamObject>();

		public GeneratedPdfDocument Context;

		/// <summary>
		/// The reader the current walk resolves against. BuildDocument reassigns it for each
		/// distinct reader before that reader's root is walked.
		/// </summary>
		public PdfReader Resolver;

		/// <summary>
		/// Maps a source page node to its link record. A later record with the same TargetNode
		/// replaces an earlier one.
		/// </summary>
		public Dictionary<PropertyBag, LinkRecord> LinkLookup;

		/// <summary>
		/// Maps each child of a linked target page to the first page that lists it.
		/// LinkDependencies uses it to find the owner of a referenced annotation.
		/// </summary>
		public Dictionary<PropertyBag, PropertyBag> ChildOwnerMap;

		public BuildContext()
		{
			SlotsByImage = new Dictionary<PdfStreamObject, SortedDictionary<int, NodeValue>>(new ReferenceComparer<PdfStreamObject>());
			ReturnSlotsByImage = new Dictionary<PdfStreamObject, SortedDictionary<int, NodeValue>>(new ReferenceComparer<PdfStreamObject>());
			ImageReplacements = new Dictionary<PdfStreamObject, PdfStreamObject>(new ReferenceComparer<PdfStreamObject>());
			MarkedContentCache = new Dictionary<PdfStreamObject, Dictionary<int, bool>>(new ReferenceComparer<PdfStreamObject>());
			PendingRemovals = new Dictionary<PdfStreamObject, List<int>>(new ReferenceComparer<PdfStreamObject>());
		}
	}

	/// <summary>
	/// Ties one source page to the target page and image that its content was drawn into.
	/// </summary>
	private sealed class LinkRecord
	{
		/// <summary>
		/// Target page node. Every reference and element built for this link points here.
		/// </summary>
		public PropertyBag PageNode;

		/// <summary>
		/// Image whose marked content is linked and rewritten for this page.
		/// </summary>
		public PdfStreamObject Image;

		/// <summary>
		/// Reader used to resolve the source page's objects.
		/// </summary>
		public PdfReader Resolver;

		/// <summary>
		/// Source page node. It is the key matched against page values read from source elements.
		/// </summary>
		public PropertyBag TargetNode;
	}

	private sealed partial class PendingEntry
	{
		public LinkRecord Record;

		public SortedDictionary<int, NodeValue> SortedSlots;
	}

	/// <summary>
	/// Filled only by AddLinkEntry. When it is empty, BuildDocument returns without doing anything.
	/// </summary>
	private readonly List<LinkRecord> Links = new List<LinkRecord>();

	/// <summary>
	/// Extra streams scanned at the end of BuildDocument with every name preserved.
	/// </summary>
	private readonly List<PdfStreamObject> Modules = new List<PdfStreamObject>();

	/// <summary>
	/// Default output title. SetOutputName only ever replaces it with a non-empty value.
	/// </summary>
	private string OutputName = StringLookup.sfz(-1029308154);

	private string SourceName;

	/// <summary>
	/// Source child to target child pairs recorded by MapReplacement. LinkDependencies uses it to
	/// redirect an object reference to the matching target child.
	/// </summary>
	private readonly Dictionary<PropertyBag, PropertyBag> ReplacementMap = new Dictionary<PropertyBag, PropertyBag>(new ReferenceComparer<PropertyBag>());

	public bool IncludeConformanceIdentification;

	/// <summary>
	/// Exists only while CollectNodes runs and is cleared in its finally block. It caches each
	/// parent's kid set for IsReachable.
	/// </summary>
	private Dictionary<PropertyBag, HashSet<PropertyBag>> ReferenceGraph;

	/// <summary>
	/// Nodes already proven to lie on a chain that reaches the root, so FollowChain stops early
	/// when it meets one again.
	/// </summary>
	private HashSet<PropertyBag> VisitedRefs;

	/// <summary>
	/// Externally supplied name-to-member map consumed by LinkNamedEntries.
	/// </summary>
	private Dictionary<string, PropertyBag> NamedEntries;

	/// <summary>
	/// Built once per process. Kinds found here are left out of the generated role map and end
	/// alias lookups.
	/// </summary>
	private static readonly Dictionary<string, bool> ReservedNames = BuildReservedNames();

	public string GetOutputName()
	{
		return OutputName;
	}

	/// <summary>
	/// Null or empty names are ignored, so the current value, possibly the default, stays.
	/// </summary>
	public void SetOutputName(string name)
	{
		if (!string.IsNullOrEmpty(name))
		{
			OutputName = name;
		}
	}

	public string GetSourceName()
	{
		return SourceName;
	}

	public void SetSourceName(string name)
	{
		SourceName = name;
	}

	/// <summary>
	/// True once any link has been added, which is exactly the condition BuildDocument needs to do
	/// any work.
	/// </summary>
	public bool HasEntries()
	{
		return Links.Count > 0;
	}

	/// <summary>
	/// Any missing argument, or a page entry that is not a PageSession, makes the call return
	/// without recording anything. Nothing is reported to the caller.
	/// </summary>
	public void AddLinkEntry(ViewHost host, FormXObject stream, LoadedPdfDocument document, int pageIndex)
	{
		if (host == null || stream == null || stream.content == null || document == null)
		{
			return;
		}
		PageSession page = document.GetPages()[pageIndex] as PageSession;
		if (page == null)
		{
			return;
		}
		Links.Add(new LinkRecord
		{
			PageNode = host.GetRoot(),
			Image = stream.content,
			Resolver = document.GetReader(),
			TargetNode = page.GetRoot()
		});
	}

	/// <summary>
	/// Pairs children of the two nodes by position, but only when both have the same count. Pairs
	/// that are the same object are skipped, and a later call overwrites an earlier mapping for the
	/// same source child.
	/// </summary>
	public void MapReplacement(PropertyBag source, PropertyBag target)
	{
		List<PropertyBag> sourceChildren = new List<PropertyBag>(EnumerateChildren(source));
		List<PropertyBag> targetChildren = new List<PropertyBag>(EnumerateChildren(target));
		if (sourceChildren.Count != targetChildren.Count)
		{
			return;
		}
		for (int i = 0; i < sourceChildren.Count; i++)
		{
			if ((object)sourceChildren[i] != targetChildren[i])
			{
				ReplacementMap[sourceChildren[i]] = targetChildren[i];
			}
		}
	}

	/// <summary>
	/// Scans with preserveAll set and a fresh visited map, so nothing is filtered. With a null
	/// reader, ResolveValue falls back to PdfReader.Resolve.
	/// </summary>
	internal static void RewriteImage(PdfStreamObject image)
	{
		if (image != null)
		{
			PropertyBag resources = ResolveValue(null, image.Get(StringLookup.sfz(-1029361722))) as PropertyBag;
			ScanImageDetail(image, resources, null, new Dictionary<PdfStreamObject, bool>(), true);
		}
	}

	/// <summary>
	/// Null modules are ignored. Registered modules share the scanned map with the link images, so
	/// a stream already scanned is not rewritten again.
	/// </summary>
	public void RegisterModule(PdfStreamObject module)
	{
		if (module != null)
		{
			Modules.Add(module);
		}
	}

	/// <summary>
	/// Any exception while reading the version counts as false, so a document whose version cannot
	/// be read is treated like an older one.
	/// </summary>
	private static bool IsVersion2Framework(GeneratedPdfDocument document)
	{
		if (document == null)
		{
			return false;
		}
		try
		{
			return document.ajrs().mmm() == FrameworkVersion.Version2_0;
		}
		catch
		{
			return false;
		}
	}

	public void BuildDocument(GeneratedPdfDocument document)
	{
		// Without a document or any link record there is nothing to merge, so no state is created.
		if (document == null || Links.Count == 0)
		{
			return;
		}
		BuildContext context = new BuildContext();
		context.Context = document;
		context.LinkLookup = new Dictionary<PropertyBag, LinkRecord>(new ReferenceComparer<PropertyBag>());
		// Each source page gets its record. A duplicate TargetNode keeps the last record.
		foreach (LinkRecord link in Links)
		{
			context.LinkLookup[link.TargetNode] = link;
		}
		Dictionary<PdfStreamObject, bool> visitedResources = new Dictionary<PdfStreamObject, bool>(new ReferenceComparer<PdfStreamObject>());
		// Pairs nested images in each source page's resources with the same-named images in the
		// link image's resources. The visited map is shared across links, so each target image is
		// linked only once.
		foreach (LinkRecord link in Links)
		{
			LinkResources(context, link.Resolver, ResolveValue(link.Resolver, link.TargetNode.Get(StringLookup.sfz(-1029361722))) as PropertyBag, ResolveValue(link.Resolver, link.Image.Get(StringLookup.sfz(-1029361722))) as PropertyBag, visitedResources, 0);
		}
		// Only distinct target pages are walked. A child listed by two pages stays owned by the
		// first one seen in link order.
		context.ChildOwnerMap = new Dictionary<PropertyBag, PropertyBag>(new ReferenceComparer<PropertyBag>());
		List<PropertyBag> pages = new List<PropertyBag>();
		Dictionary<PropertyBag, bool> seenPages = new Dictionary<PropertyBag, bool>(new ReferenceComparer<PropertyBag>());
		foreach (LinkRecord link in Links)
		{
			if (link.PageNode != null && !seenPages.ContainsKey(link.PageNode))
			{
				seenPages[link.PageNode] = true;
				pages.Add(link.PageNode);
				foreach (PropertyBag child in EnumerateChildren(link.PageNode))
				{
					if (!context.ChildOwnerMap.ContainsKey(child))
					{
						context.ChildOwnerMap[child] = link.PageNode;
					}
				}
			}
		}
		// The new root, whose reference becomes the parent of every top-level element.
		PropertyBag root = new PropertyBag();
		root[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029363490));
		ItemWrapper rootRef = new ItemWrapper(root);
		// Distinct readers in link order, so a reader shared by several pages is walked only once.
		List<PdfReader> readers = new List<PdfReader>();
		Dictionary<PdfReader, bool> seenReaders = new Dictionary<PdfReader, bool>(new ReferenceComparer<PdfReader>());
		foreach (LinkRecord link in Links)
		{
			if (!seenReaders.ContainsKey(link.Resolver))
			{
				seenReaders[link.Resolver] = true;
				readers.Add(link.Resolver);
			}
		}
		List<ItemWrapper> topNodes = new List<ItemWrapper>();
		PropertyBag roleMap = null;
		// Role maps are merged in reader order. Keys already present are kept, and an alias is
		// recorded only when the mapped value resolves to a name.
		foreach (PdfReader reader in readers)
		{
			context.Resolver = reader;
			PropertyBag catalog = reader.GetCatalog();
			if (catalog == null)
			{
				continue;
			}
			PropertyBag sourceRoot = ResolveValue(reader, catalog.Get(StringLookup.sfz(-1029363490))) as PropertyBag;
			if (sourceRoot == null)
			{
				continue;
			}
			PropertyBag sourceRoleMap = ResolveValue(reader, sourceRoot.Get(StringLookup.sfz(-1029329218))) as PropertyBag;
			if (sourceRoleMap != null)
			{
				if (roleMap == null)
				{
					roleMap = new PropertyBag();
				}
				foreach (KeyValuePair<NormalizedString, NodeValue> entry in sourceRoleMap.GetEntries())
				{
					string key = entry.Key.GetName();
					if (key != null && !roleMap.ContainsKey(key))
					{
						roleMap[key] = CloneValue(reader, entry.Value);
						NormalizedString mapped = ResolveValue(reader, entry.Value) as NormalizedString;
						if (mapped != null && !context.Aliases.ContainsKey(key))
						{
							context.Aliases[key] = mapped.GetName();
						}
					}
				}
			}
			// Collects elements from two sources: the root's direct kids, and elements whose
			// parent-tree entries lead to a chain that does not reach the root. CollectNodes
			// returns the top of such a chain, so these are not repeats of the kids.
			foreach (NodeValue child in ResolveValues(reader, sourceRoot.Get(StringLookup.sfz(-1029435931))))
			{
				ItemWrapper created = CreateNodeRef(context, child, rootRef);
				if (created != null)
				{
					topNodes.Add(created);
				}
			}
			foreach (NodeValue child in CollectNodes(reader, sourceRoot))
			{
				ItemWrapper created = CreateNodeRef(context, child, rootRef);
				if (created != null)
				{
					topNodes.Add(created);
				}
			}
		}
		// No usable element was created, so no stream has been rewritten and nothing is written to
		// the document.
		if (topNodes.Count == 0)
		{
			return;
		}
		// Must run before the numbering loops below, because slots it adds to SlotsByImage have to
		// be part of each image's slot array.
		ProcessEntries(context);
		// Each image gets the next number and a dense array indexed by marked-content id, with
		// EmptyValue in the gaps. For example, slots {0, 2} give [parent0, empty, parent2].
		foreach (PdfStreamObject image in context.ImagesWithSlots)
		{
			int index = context.NextIndex++;
			((PropertyBag)image)[StringLookup.sfz(-1029353001)] = new NumericValue(index);
			SortedDictionary<int, NodeValue> slots = context.SlotsByImage[image];
			int maxSlot = -1;
			foreach (int slot in slots.Keys)
			{
				if (slot > maxSlot)
				{
					maxSlot = slot;
				}
			}
			ValueList values = new ValueList();
			for (int i = 0; i <= maxSlot; i++)
			{
				if (slots.TryGetValue(i, out var value))
				{
					values.Add(value);
				}
				else
				{
					values.Add(new EmptyValue());
				}
			}
			context.Entries.Add(new KeyValuePair<int, NodeValue>(index, new ItemWrapper(values)));
		}
		// Same dense array for streams reached through references to another stream. Their numbers
		// continue from the same counter.
		foreach (PdfStreamObject image in context.ImagesWithReturns)
		{
			int index = context.NextIndex++;
			((PropertyBag)image)[StringLookup.sfz(-1029353001)] = new NumericValue(index);
			SortedDictionary<int, NodeValue> slots = context.ReturnSlotsByImage[image];
			int maxSlot = -1;
			foreach (int slot in slots.Keys)
			{
				if (slot > maxSlot)
				{
					maxSlot = slot;
				}
			}
			ValueList values = new ValueList();
			for (int j = 0; j <= maxSlot; j++)
			{
				if (slots.TryGetValue(j, out var value))
				{
					values.Add(value);
				}
				else
				{
					values.Add(new EmptyValue());
				}
			}
			context.Entries.Add(new KeyValuePair<int, NodeValue>(index, new ItemWrapper(values)));
		}
		// A linked target image with no return slots has its number entry removed.
		foreach (PdfStreamObject image in context.LinkedImages)
		{
			if (!context.ReturnSlotsByImage.ContainsKey(image) && image.ContainsKey(StringLookup.sfz(-1029353001)))
			{
				image.Remove(StringLookup.sfz(-1029353001));
			}
		}
		// Removes the ids that CanLinkAt queued, once per stream. An unreadable stream is skipped,
		// and a null result leaves the stream unchanged.
		foreach (PdfStreamObject image in context.ImagesToRewrite)
		{
			List<int> removals = context.PendingRemovals[image];
			byte[] data;
			try
			{
				image.Decode();
				data = image.GetRawBytes();
			}
			catch
			{
				continue;
			}
			byte[] rewritten = ComparisonTables.RemoveMarkedContentMarkers(data, (ICollection<int>)removals);
			if (rewritten != null)
			{
				image.SetData(rewritten);
			}
		}
		// One visited map serves both loops, so a link image that is also a linked image is
		// processed once.
		Dictionary<PdfStreamObject, bool> stripped = new Dictionary<PdfStreamObject, bool>(new ReferenceComparer<PdfStreamObject>());
		foreach (LinkRecord link in Links)
		{
			StripImageMetadata(link.Image, stripped);
		}
		foreach (PdfStreamObject image in context.LinkedImages)
		{
			StripImageMetadata(image, stripped);
		}
		// processed is shared across all links. The first use of a nested image anywhere keeps the
		// original, and later uses get a copy from CloneImageReferences.
		HashSet<PdfStreamObject> processed = new HashSet<PdfStreamObject>(new ReferenceComparer<PdfStreamObject>());
		HashSet<PdfStreamObject> inProgress = new HashSet<PdfStreamObject>(new ReferenceComparer<PdfStreamObject>());
		Dictionary<PdfStreamObject, PdfStreamObject> copies = new Dictionary<PdfStreamObject, PdfStreamObject>(new ReferenceComparer<PdfStreamObject>());
		foreach (LinkRecord link in Links)
		{
			CloneImageReferences(link.Image, link.Resolver, processed, inProgress, copies);
		}
		// Link images are scanned with filtering enabled and modules with every name preserved.
		// The shared scanned map stops a stream from being scanned twice.
		Dictionary<PdfStreamObject, bool> scanned = new Dictionary<PdfStreamObject, bool>(new ReferenceComparer<PdfStreamObject>());
		foreach (LinkRecord link in Links)
		{
			PropertyBag resources = ResolveValue(link.Resolver, link.Image.Get(StringLookup.sfz(-1029361722))) as PropertyBag;
			ScanImageWithNode(link.Image, resources, link.Resolver, scanned);
		}
		foreach (PdfStreamObject module in Modules)
		{
			PropertyBag resources = ResolveValue(null, module.Get(StringLookup.sfz(-1029361722))) as PropertyBag;
			ScanImageDetail(module, resources, null, scanned, true);
		}
		ItemWrapper documentRef;
		PropertyBag documentNode;
		// A single top element becomes the root's kid as it is. Several are wrapped in one new
		// element whose parent is the root, and each top element's parent is repointed to that
		// wrapper.
		if (topNodes.Count == 1)
		{
			documentRef = topNodes[0];
			documentNode = documentRef.GetValue() as PropertyBag;
			root[StringLookup.sfz(-1029435931)] = topNodes[0];
		}
		else
		{
			documentNode = new PropertyBag();
			documentNode[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029352972));
			documentNode[StringLookup.sfz(-1029426928)] = new NormalizedString(StringLookup.sfz(-1029349482));
			documentNode[StringLookup.sfz(-1029426299)] = rootRef;
			ItemWrapper wrapper = new ItemWrapper(documentNode);
			ValueList kids = new ValueList();
			foreach (ItemWrapper top in topNodes)
			{
				PropertyBag topNode = top.GetValue() as PropertyBag;
				if (topNode != null)
				{
					topNode[StringLookup.sfz(-1029426299)] = wrapper;
				}
				kids.Add(top);
			}
			documentNode[StringLookup.sfz(-1029435931)] = kids;
			root[StringLookup.sfz(-1029435931)] = wrapper;
			documentRef = wrapper;
		}
		// Only for version 2 documents: adds one namespace node, referenced both from the top
		// element and from the root.
		if (IsVersion2Framework(document) && documentNode != null)
		{
			PropertyBag namespaceNode = new PropertyBag();
			namespaceNode[StringLookup.sfz(-1029353149)] = new EncodedText(StringLookup.sfz(-1029353142));
			namespaceNode[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029353112));
			ItemWrapper namespaceRef = new ItemWrapper(namespaceNode);
			ValueList namespaces = new ValueList();
			namespaces.Add(namespaceRef);
			documentNode[StringLookup.sfz(-1029353149)] = namespaceRef;
			documentNode[StringLookup.sfz(-1029353136)] = new ItemWrapper(namespaces);
			root[StringLookup.sfz(-1029353136)] = namespaces;
		}
		if (documentNode != null)
		{
			// List labels are decoded with the first link's reader, even when several readers
			// contributed.
			ApplyNumberingLabels(documentNode, (Links.Count > 0) ? Links[0].Resolver : null, IsVersion2Framework(document));
		}
		// Must run before LinkPendingMembers. Members it numbers get the number entry, and
		// LinkPendingMembers skips members that already have one.
		LinkNamedEntries(context, pages);
		LinkPendingMembers(context, pages, documentNode, documentRef);
		// The level starts at 0, so the first heading met is lowered to level 1 if it is deeper.
		ResetHeadingLevels(documentNode, new int[1]);
		context.Entries.Sort(OrderComparison.SortComparison ?? (OrderComparison.SortComparison = OrderComparison.Instance.agkl));
		// Flattens the sorted entries into alternating number and value pairs.
		ValueList nums = new ValueList();
		foreach (KeyValuePair<int, NodeValue> entry in context.Entries)
		{
			nums.Add(new NumericValue(entry.Key));
			nums.Add(entry.Value);
		}
		PropertyBag parentTree = new PropertyBag();
		parentTree[StringLookup.sfz(-1029353038)] = nums;
		root[StringLookup.sfz(-1029353085)] = new ItemWrapper(parentTree);
		// Written after every number has been drawn, so it is one more than the highest number
		// used.
		root[StringLookup.sfz(-1029353025)] = new NumericValue(context.NextIndex);
		// Non-reserved kinds get a role-map entry from GetCanonicalName. Mappings copied from a
		// source role map are kept.
		foreach (string kind in context.UsedKinds.Keys)
		{
			if (!IsReservedName(kind))
			{
				if (roleMap == null)
				{
					roleMap = new PropertyBag();
				}
				if (!roleMap.ContainsKey(kind))
				{
					roleMap[kind] = new NormalizedString(GetCanonicalName(kind));
				}
			}
		}
		// An empty role map is not written.
		if (roleMap != null && roleMap.GetEntries().Count > 0)
		{
			root[StringLookup.sfz(-1029329218)] = roleMap;
		}
		PropertyBag markInfo = new PropertyBag();
		markInfo[StringLookup.sfz(-1029308110)] = new BlobValue(true);
		document.GetRoot()[StringLookup.sfz(-1029308127)] = markInfo;
		document.GetRoot()[StringLookup.sfz(-1029363490)] = rootRef;
		// The title is set only when the document has none, so an existing value is never
		// replaced.
		if (!string.IsNullOrEmpty(OutputName) && !document.GetRoot().ContainsKey(StringLookup.sfz(-1029347158)))
		{
			document.GetRoot()[StringLookup.sfz(-1029347158)] = new EncodedText(OutputName);
		}
		// Sets a default entry on each target page that lacks one. Existing values are left alone.
		foreach (LinkRecord link in Links)
		{
			if (link.PageNode != null && !link.PageNode.ContainsKey(StringLookup.sfz(-1029351940)))
			{
				link.PageNode[StringLookup.sfz(-1029351940)] = new NormalizedString(StringLookup.sfz(-1029426928));
			}
		}
	}

	/// <summary>
	/// Picks the title from SourceName, then from the document's existing value, then from a fixed
	/// fallback. It then writes an XML metadata stream containing that title. Failures while
	/// reading or setting the title are swallowed, so this method always reaches the metadata
	/// write.
	/// </summary>
	public void EmitOutput(GeneratedPdfDocument document)
	{
		if (document == null)
		{
			return;
		}
		try
		{
			// Any failure here is ignored and does not stop the metadata write.
			document.ajrq().afwj(true);
		}
		catch
		{
		}
		string title = SourceName;
		if (string.IsNullOrEmpty(title))
		{
			try
			{
				title = ((PdfDocumentBase)document).GetForm()?.ajmq();
			}
			catch
			{
			}
		}
		if (string.IsNullOrEmpty(title))
		{
			title = StringLookup.sfz(-1029349482);
		}
		try
		{
			((PdfDocumentBase)document).GetForm().iwi(title);
		}
		catch
		{
		}
		// Escapes XML special characters so the title can be placed inside the metadata text.
		// Escape returns null only for null input, and the ?? covers that case.
		string escapedTitle = System.Security.SecurityElement.Escape(title) ?? title;
		// Adds a conformance fragment only when IncludeConformanceIdentification is set. Its
		// content differs for version 2 documents.
		string extension = ((!IncludeConformanceIdentification) ? string.Empty : (StringLookup.sfz(-1029308114) + (IsVersion2Framework(document) ? StringLookup.sfz(-1029308232) : StringLookup.sfz(-1029356174)) + StringLookup.sfz(-1029308256) + (IsVersion2Framework(document) ? StringLookup.sfz(-1029308199) : string.Empty) + StringLookup.sfz(-1029308189)));
		string metadata = StringLookup.sfz(-1029308385) + escapedTitle + StringLookup.sfz(-1029304617) + extension + StringLookup.sfz(-1029304816);
		byte[] bytes = Encoding.UTF8.GetBytes(metadata);
		PdfStreamObject stream = new PdfStreamObject();
		stream.Set(StringLookup.sfz(-1029353013), new NormalizedString(StringLookup.sfz(-1029353320)));
		stream.Set(StringLookup.sfz(-1029433788), new NormalizedString(StringLookup.sfz(-1029353335)));
		stream.SetDecoded(false);
		stream.ReplaceData(bytes);
		document.GetRoot().Set(StringLookup.sfz(-1029353320), new ItemWrapper(stream));
	}

	/// <summary>
	/// A top-level element has no inherited kind, so null is passed.
	/// </summary>
	private ItemWrapper CreateNodeRef(BuildContext context, NodeValue value, NodeValue parentRef)
	{
		return CreateAnnotatedRef(context, value, parentRef, null);
	}

	/// <summary>
	/// The reachability caches live only for this call and are cleared in finally even if the walk
	/// throws. seen uses PropertyBag's own equality, not the identity comparer.
	/// </summary>
	private List<NodeValue> CollectNodes(PdfReader reader, PropertyBag structRoot)
	{
		List<NodeValue> result = new List<NodeValue>();
		HashSet<PropertyBag> seen = new HashSet<PropertyBag>();
		ReferenceGraph = new Dictionary<PropertyBag, HashSet<PropertyBag>>(NodeReferenceComparer.Instance);
		VisitedRefs = new HashSet<PropertyBag>(NodeReferenceComparer.Instance);
		try
		{
			CollectNodesRecursive(reader, ResolveValue(reader, structRoot.Get(StringLookup.sfz(-1029353085))) as PropertyBag, result, seen, 0);
		}
		finally
		{
			ReferenceGraph = null;
			VisitedRefs = null;
		}
		return result;
	}

	/// <summary>
	/// Walks a number tree. In a nums array, odd indices hold values, and the other key holds child
	/// nodes. The recursion stops below depth 32.
	/// </summary>
	private void CollectNodesRecursive(PdfReader reader, PropertyBag node, List<NodeValue> result, HashSet<PropertyBag> seen, int depth)
	{
		if (node == null || depth > 32)
		{
			return;
		}
		ValueList nums = ResolveValue(reader, node.Get(StringLookup.sfz(-1029353038))) as ValueList;
		if (nums != null)
		{
			// For example, [0, a, 1, b] visits a and b.
			for (int i = 1; i < nums.Count(); i += 2)
			{
				CollectValueNodes(reader, nums[i], result, seen, 0);
			}
		}
		ValueList kids = ResolveValue(reader, node.Get(StringLookup.sfz(-1029351516))) as ValueList;
		if (kids != null)
		{
			for (int j = 0; j < kids.Count(); j++)
			{
				CollectNodesRecursive(reader, ResolveValue(reader, kids[j]) as PropertyBag, result, seen, depth + 1);
			}
		}
	}

	/// <summary>
	/// A value may be a list, followed to 4 levels, or a single element. Only dictionaries with a
	/// kind entry are considered, and each chain top is added once.
	/// </summary>
	private void CollectValueNodes(PdfReader reader, NodeValue value, List<NodeValue> result, HashSet<PropertyBag> seen, int depth)
	{
		if (value == null || depth > 4)
		{
			return;
		}
		ValueList list = ResolveValue(reader, value) as ValueList;
		if (list != null)
		{
			for (int i = 0; i < list.Count(); i++)
			{
				CollectValueNodes(reader, list[i], result, seen, depth + 1);
			}
			return;
		}
		PropertyBag node = ResolveValue(reader, value) as PropertyBag;
		if (node == null || !(node.Get(StringLookup.sfz(-1029426928)) is NormalizedString))
		{
			return;
		}
		PropertyBag top = FollowChain(reader, node);
		if (top == null || !seen.Add(top))
		{
			return;
		}
		result.Add(top);
	}

	/// <summary>
	/// Climbs parent links while each parent really lists the current node. It returns the current
	/// node when the parent is missing or does not list it; that is a detached chain top. It
	/// returns null when it reaches a parent without a kind, meets a node already marked in
	/// VisitedRefs, or runs 64 steps. On a break it marks every node passed, so later chains
	/// through them stop at once.
	/// </summary>
	private PropertyBag FollowChain(PdfReader reader, PropertyBag node)
	{
		PropertyBag current = node;
		List<PropertyBag> passed = new List<PropertyBag>();
		for (int i = 0; i < 64; i++)
		{
			if (VisitedRefs != null && VisitedRefs.Contains(current))
			{
				break;
			}
			PropertyBag parent = ResolveValue(reader, current.Get(StringLookup.sfz(-1029426299))) as PropertyBag;
			if (parent == null)
			{
				return current;
			}
			if (!IsReachable(reader, parent, current))
			{
				return current;
			}
			passed.Add(current);
			if (!(parent.Get(StringLookup.sfz(-1029426928)) is NormalizedString))
			{
				break;
			}
			current = parent;
			// The 64th step returns null without marking the nodes passed.
			if (i == 63)
			{
				return null;
			}
		}
		if (VisitedRefs != null)
		{
			VisitedRefs.UnionWith(passed);
		}
		return null;
	}

	/// <summary>
	/// True when the parent's kid entry, either a list or a single value, contains child by
	/// identity. During CollectNodes each parent's kid set is built once and cached in
	/// ReferenceGraph.
	/// </summary>
	private bool IsReachable(PdfReader reader, PropertyBag parent, PropertyBag child)
	{
		if (ReferenceGraph != null)
		{
			if (!ReferenceGraph.TryGetValue(parent, out var children))
			{
				children = new HashSet<PropertyBag>(NodeReferenceComparer.Instance);
				NodeValue kids = parent.Get(StringLookup.sfz(-1029435931));
				ValueList list = ResolveValue(reader, kids) as ValueList;
				if (list != null)
				{
					for (int i = 0; i < list.Count(); i++)
					{
						PropertyBag kid = ResolveValue(reader, list[i]) as PropertyBag;
						if (kid != null)
						{
							children.Add(kid);
						}
					}
				}
				else
				{
					PropertyBag single = ResolveValue(reader, kids) as PropertyBag;
					if (single != null)
					{
						children.Add(single);
					}
				}
				ReferenceGraph[parent] = children;
			}
			return children.Contains(child);
		}
		NodeValue value = parent.Get(StringLookup.sfz(-1029435931));
		ValueList items = ResolveValue(reader, value) as ValueList;
		if (items == null)
		{
			return (object)ResolveValue(reader, value) == child;
		}
		for (int j = 0; j < items.Count(); j++)
		{
			if ((object)ResolveValue(reader, items[j]) == child)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Copies one source element into a new node under parentRef and returns its reference. It
	/// returns null when the source is not a dictionary with a kind, or when the copy ends with no
	/// kids and its kind is not one of two exempt kinds. inheritedKind is the effective kind of the
	/// parent and drives both the kind rewrites and content grouping.
	/// </summary>
	private ItemWrapper CreateAnnotatedRef(BuildContext context, NodeValue value, NodeValue parentRef, string inheritedKind)
	{
		PropertyBag source = ResolveValue(context.Resolver, value) as PropertyBag;
		if (source == null)
		{
			return null;
		}
		NormalizedString kindName = source.Get(StringLookup.sfz(-1029426928)) as NormalizedString;
		if (kindName == null)
		{
			return null;
		}
		PropertyBag page = ResolveValue(context.Resolver, source.Get(StringLookup.sfz(-1029353064))) as PropertyBag;
		string kind = kindName.GetName();
		string resolvedInherited = LookupAlias(context, inheritedKind);
		// A transparent kind whose parent resolves to a system kind, and which holds direct
		// content, gets a concrete kind. HasDependency chooses between the two. System names are a
		// subset of built-in names, so the first test adds nothing beyond the second.
		if (kind == StringLookup.sfz(-1029329173) && IsBuiltInTypeName(resolvedInherited) && IsSystemTypeName(resolvedInherited) && HasNestedReference(context, source, 0))
		{
			kind = (HasDependency(context, source, 0) ? StringLookup.sfz(-1029329228) : StringLookup.sfz(-1029426299));
		}
		// These two rewrites change a kind when the parent's resolved kind matches, so such a
		// nested pair does not keep its original kind.
		if (kind == StringLookup.sfz(-1029329381) && resolvedInherited == StringLookup.sfz(-1029329403))
		{
			kind = StringLookup.sfz(-1029329359);
		}
		if (kind == StringLookup.sfz(-1029329350) && resolvedInherited == StringLookup.sfz(-1029329350))
		{
			kind = StringLookup.sfz(-1029329359);
		}
		PropertyBag singleNode = null;
		// If exactly one match is found, that match is inlined through SingleValueNodes and its
		// text properties override the copy. Otherwise this node's kind is replaced and the
		// matching nested nodes are marked for their own rewrite.
		if (kind == StringLookup.sfz(-1029329369) && !HasDocumentationText(context, source) && HasTypeReference(context, source, 0))
		{
			List<PropertyBag> matches = new List<PropertyBag>();
			CollectByKind(context, source, StringLookup.sfz(-1029329369), matches, 0);
			if (matches.Count == 1)
			{
				singleNode = matches[0];
				context.SingleValueNodes.Add(singleNode);
			}
			else
			{
				kind = StringLookup.sfz(-1029329228);
				List<PropertyBag> nested = new List<PropertyBag>();
				CollectByKind(context, source, StringLookup.sfz(-1029329326), nested, 0);
				foreach (PropertyBag item in nested)
				{
					context.MergedNodes.Add(item);
				}
			}
		}
		if (kind == StringLookup.sfz(-1029329326) && context.MergedNodes.Contains(source))
		{
			kind = StringLookup.sfz(-1029426299);
		}
		// The transparent kind passes its parent's kind down to its children, so grouping and the
		// rewrites above look through it.
		string effectiveKind = ((kind == StringLookup.sfz(-1029329173)) ? inheritedKind : kind);
		context.UsedKinds[kind] = true;
		PropertyBag node = new PropertyBag();
		node[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029352972));
		node[StringLookup.sfz(-1029426928)] = new NormalizedString(kind);
		node[StringLookup.sfz(-1029426299)] = parentRef;
		ItemWrapper nodeRef = new ItemWrapper(node);
		string previousName = context.PendingName;
		string title = null;
		// The title comes from the original kind, not the rewritten one, and is exposed to
		// descendants through PendingName.
		if (kindName.GetName() == StringLookup.sfz(-1029352849))
		{
			title = ResolveTitle(context, source);
			if (title != null)
			{
				context.PendingName = title;
			}
		}
		CopyStringProperty(context.Resolver, source, node, StringLookup.sfz(-1029352985));
		CopyStringProperty(context.Resolver, source, node, StringLookup.sfz(-1029328435));
		CopyStringProperty(context.Resolver, source, node, StringLookup.sfz(-1029347158));
		CopyStringProperty(context.Resolver, source, node, StringLookup.sfz(-1029433035));
		// Applied after the node's own values, so the single inlined element's text wins.
		if (singleNode != null)
		{
			CopyStringProperty(context.Resolver, singleNode, node, StringLookup.sfz(-1029352985));
			CopyStringProperty(context.Resolver, singleNode, node, StringLookup.sfz(-1029328435));
			CopyStringProperty(context.Resolver, singleNode, node, StringLookup.sfz(-1029433035));
			CopyStringProperty(context.Resolver, singleNode, node, StringLookup.sfz(-1029347158));
		}
		// When none of the three text entries is present, the node gets a default text depending
		// on its kind.
		if ((kind == StringLookup.sfz(-1029329369) || kind == StringLookup.sfz(-1029329344)) && !node.ContainsKey(StringLookup.sfz(-1029352985)) && !node.ContainsKey(StringLookup.sfz(-1029328435)) && !node.ContainsKey(StringLookup.sfz(-1029433035)))
		{
			node[StringLookup.sfz(-1029352985)] = new EncodedText((kind == StringLookup.sfz(-1029329344)) ? StringLookup.sfz(-1029329344) : StringLookup.sfz(-1029332414));
		}
		NodeValue attributes = source.Get(StringLookup.sfz(-1029434923));
		if (attributes != null)
		{
			node[StringLookup.sfz(-1029434923)] = CloneValue(context.Resolver, attributes);
		}
		// For the list-item kind, children that are neither label nor body kind are gathered into
		// one body node. The body node is created lazily and placed after all other kids.
		bool isListItem = kindName.GetName() == StringLookup.sfz(-1029329330);
		string resolvedKind = LookupAlias(context, effectiveKind);
		bool builtIn = IsBuiltInTypeName(resolvedKind);
		// Built-in and system kinds collect their direct marked content into group elements
		// instead of holding it directly.
		bool groupContent = builtIn && IsSystemTypeName(resolvedKind);
		ItemWrapper groupRef = null;
		ValueList groupKids = null;
		bool groupAdded = false;
		PropertyBag bodyNode = null;
		ItemWrapper bodyRef = null;
		ValueList bodyKids = null;
		ValueList kids = new ValueList();
		foreach (NodeValue child in ExpandNodes(context, source, page))
		{
			PropertyBag childNode = ResolveValue(context.Resolver, child) as PropertyBag;
			ValueList target = kids;
			ItemWrapper targetRef = nodeRef;
			if (isListItem)
			{
				NormalizedString childKind = ((childNode != null) ? (childNode.Get(StringLookup.sfz(-1029426928)) as NormalizedString) : null);
				bool wrap = childKind == null || (childKind.GetName() != StringLookup.sfz(-1029329381) && childKind.GetName() != StringLookup.sfz(-1029329403));
				if (wrap)
				{
					if (bodyNode == null)
					{
						bodyNode = new PropertyBag();
						bodyNode[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029352972));
						bodyNode[StringLookup.sfz(-1029426928)] = new NormalizedString(StringLookup.sfz(-1029329403));
						bodyNode[StringLookup.sfz(-1029426299)] = nodeRef;
						bodyRef = new ItemWrapper(bodyNode);
						bodyKids = new ValueList();
						context.UsedKinds[StringLookup.sfz(-1029329403)] = true;
					}
					target = bodyKids;
					targetRef = bodyRef;
				}
			}
			if (childNode != null)
			{
				string childType = GetNameText(childNode.Get(StringLookup.sfz(-1029353013)));
				if (childType == StringLookup.sfz(-1029329191))
				{
					// A group is added to kids only when its first item is actually linked. For
					// example, content 5, element E, then content 6 and 7 gives [group(5), E,
					// group(6, 7)].
					if (groupContent && (object)target == kids)
					{
						if (groupRef == null)
						{
							groupRef = CreateGroupRef(context, nodeRef, page, out groupKids);
							groupAdded = false;
						}
						int before = groupKids.Count();
						AppendLink(context, childNode, page, groupRef, groupKids, true);
						if (groupKids.Count() > before && !groupAdded)
						{
							kids.Add(groupRef);
							groupAdded = true;
						}
					}
					else
					{
						AppendLink(context, childNode, page, targetRef, target, builtIn);
					}
				}
				else if (childType == StringLookup.sfz(-1029353155))
				{
					LinkDependencies(context, childNode, node, targetRef, target);
				}
				else if (childNode.Get(StringLookup.sfz(-1029426928)) as NormalizedString != null)
				{
					// Children directly under this node inherit its effective kind, and children
					// placed in the body node inherit the body kind.
					ItemWrapper childRef = CreateAnnotatedRef(context, child, targetRef, ((object)targetRef == nodeRef) ? effectiveKind : StringLookup.sfz(-1029329403));
					if (childRef != null)
					{
						target.Add(childRef);
						if ((object)target == kids)
						{
							// Content after a child element starts a new group, which keeps
							// content and elements in their source order.
							groupRef = null;
						}
					}
				}
			}
			else if (child is NumericValue number)
			{
				int mcid = number.ToInt32();
				if (groupContent && (object)target == kids)
				{
					if (groupRef == null)
					{
						groupRef = CreateGroupRef(context, nodeRef, page, out groupKids);
						groupAdded = false;
					}
					int before = groupKids.Count();
					AppendIndexedLink(context, mcid, page, groupRef, groupKids, true);
					if (groupKids.Count() > before && !groupAdded)
					{
						kids.Add(groupRef);
						groupAdded = true;
					}
				}
				else
				{
					AppendIndexedLink(context, mcid, page, targetRef, target, builtIn);
				}
			}
		}
		if (bodyNode != null && bodyKids.Count() > 0)
		{
			bodyNode[StringLookup.sfz(-1029435931)] = bodyKids;
			// The body node points at the target page when the source page is linked.
			if (page != null && context.LinkLookup.TryGetValue(page, out var bodyRecord))
			{
				bodyNode[StringLookup.sfz(-1029353064)] = new ItemWrapper(bodyRecord.PageNode);
			}
			kids.Add(bodyRef);
		}
		string pendingName = context.PendingName;
		// Restores the caller's pending name. The value read first is this node's title if it had
		// one, otherwise the inherited one.
		context.PendingName = previousName;
		if (kids.Count() == 0 && kind != StringLookup.sfz(-1029332431) && kind != StringLookup.sfz(-1029329203))
		{
			return null;
		}
		node[StringLookup.sfz(-1029435931)] = kids;
		if (page != null && context.LinkLookup.TryGetValue(page, out var record))
		{
			node[StringLookup.sfz(-1029353064)] = new ItemWrapper(record.PageNode);
		}
		// The first node of the target kind created under a pending name becomes the named target.
		if (kind == StringLookup.sfz(-1029361699) && pendingName != null && !context.NamedTargets.ContainsKey(pendingName))
		{
			context.NamedTargets[pendingName] = node;
		}
		if (title != null && !context.FallbackTargets.ContainsKey(title))
		{
			context.FallbackTargets[title] = node;
		}
		return nodeRef;
	}

	/// <summary>
	/// Looks among the kids for object references whose target has a type name starting with
	/// ApiClient.agtj (case-insensitive). The first match is passed through StringUtil.gqs, and
	/// null is returned when none matches.
	/// </summary>
	private static string ResolveTitle(BuildContext context, PropertyBag node)
	{
		NodeValue kids = ResolveValue(context.Resolver, node.Get(StringLookup.sfz(-1029435931)));
		List<NodeValue> items = new List<NodeValue>();
		if (kids is ValueList list)
		{
			foreach (NodeValue item in list)
			{
				items.Add(item);
			}
		}
		else if (kids != null)
		{
			items.Add(kids);
		}
		foreach (NodeValue item in items)
		{
			PropertyBag child = ResolveValue(context.Resolver, item) as PropertyBag;
			if (child != null && GetNameText(child.Get(StringLookup.sfz(-1029353013))) == StringLookup.sfz(-1029353155))
			{
				PropertyBag target = ResolveValue(context.Resolver, child.Get(StringLookup.sfz(-1029353178))) as PropertyBag;
				string name = ((target != null) ? ResolveTypeName(context.Resolver, target) : null);
				if (name != null && name.StartsWith(ApiClient.agtj, StringComparison.OrdinalIgnoreCase))
				{
					return StringUtil.gqs(name, StringLookup.sfz(-1029347461));
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Links one marked-content reference dictionary. Its page must be a linked source page, taken
	/// from the item or else from the element's page. A stream other than the owner's goes to
	/// return slots, and anything else goes to the page image's slots.
	/// </summary>
	private void AppendLink(BuildContext context, PropertyBag item, PropertyBag page, ItemWrapper parentRef, ValueList target, bool checkMarked)
	{
		PropertyBag owner = ResolveValue(context.Resolver, item.Get(StringLookup.sfz(-1029353064))) as PropertyBag;
		if (owner == null)
		{
			owner = page;
		}
		if (owner == null || !context.LinkLookup.TryGetValue(owner, out var record))
		{
			return;
		}
		NumericValue mcid = ResolveValue(context.Resolver, item.Get(StringLookup.sfz(-1029328309))) as NumericValue;
		if (mcid == null)
		{
			return;
		}
		PdfStreamObject stream = ResolveValue(context.Resolver, item.Get(StringLookup.sfz(-1029329213))) as PdfStreamObject;
		if (stream != null && context.ImageReplacements.TryGetValue(stream, out var replacement))
		{
			stream = replacement;
		}
		if (stream != null && (object)stream != owner)
		{
			// When CanLinkAt queues the id for removal, no reference is made.
			if (checkMarked && CanLinkAt(context, stream, mcid.ToInt32()))
			{
				return;
			}
			AddTypedEntry(context, record.PageNode, stream, mcid.ToInt32(), parentRef, target);
			return;
		}
		if (checkMarked && CanLinkAt(context, record.Image, mcid.ToInt32()))
		{
			return;
		}
		AddSortedEntry(context, record, mcid.ToInt32(), parentRef, target);
	}

	/// <summary>
	/// A bare id always refers to the element's page and that page's link image.
	/// </summary>
	private void AppendIndexedLink(BuildContext context, int mcid, PropertyBag page, ItemWrapper parentRef, ValueList target, bool checkMarked)
	{
		if (page == null || !context.LinkLookup.TryGetValue(page, out var record))
		{
			return;
		}
		if (checkMarked && CanLinkAt(context, record.Image, mcid))
		{
			return;
		}
		AddSortedEntry(context, record, mcid, parentRef, target);
	}

	/// <summary>
	/// A null name is never built-in.
	/// </summary>
	internal static bool IsBuiltInTypeName(string name)
	{
		if (name == null)
		{
			return false;
		}
		return name == StringLookup.sfz(-1029349482) || name == StringLookup.sfz(-1029436472) || name == StringLookup.sfz(-1029329561) || name == StringLookup.sfz(-1029329236) || name == StringLookup.sfz(-1029329473) || name == StringLookup.sfz(-1029304795) || name == StringLookup.sfz(-1029329228) || name == StringLookup.sfz(-1029350561) || name == StringLookup.sfz(-1029329417) || name == StringLookup.sfz(-1029329437) || name == StringLookup.sfz(-1029329461) || name == StringLookup.sfz(-1029329425) || name == StringLookup.sfz(-1029323527) || name == StringLookup.sfz(-1029329530);
	}

	/// <summary>
	/// Every name here is also a built-in name.
	/// </summary>
	internal static bool IsSystemTypeName(string name)
	{
		return name == StringLookup.sfz(-1029349482) || name == StringLookup.sfz(-1029329530) || name == StringLookup.sfz(-1029329236) || name == StringLookup.sfz(-1029304795) || name == StringLookup.sfz(-1029329473) || name == StringLookup.sfz(-1029329228);
	}

	/// <summary>
	/// Creates an empty group element whose kid list is handed back through kids, so items added
	/// later appear in the node. The caller decides when to add the group's reference to its
	/// parent.
	/// </summary>
	private static ItemWrapper CreateGroupRef(BuildContext context, ItemWrapper parentRef, PropertyBag page, out ValueList kids)
	{
		PropertyBag group = new PropertyBag();
		group[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029352972));
		group[StringLookup.sfz(-1029426928)] = new NormalizedString(StringLookup.sfz(-1029426299));
		group[StringLookup.sfz(-1029426299)] = parentRef;
		kids = new ValueList();
		group[StringLookup.sfz(-1029435931)] = kids;
		if (page != null && context.LinkLookup.TryGetValue(page, out var record))
		{
			group[StringLookup.sfz(-1029353064)] = new ItemWrapper(record.PageNode);
		}
		context.UsedKinds[StringLookup.sfz(-1029426299)] = true;
		return new ItemWrapper(group);
	}

	/// <summary>
	/// Mixes three literal single-letter kinds with looked-up names. It is used only after alias
	/// resolution in HasDependency.
	/// </summary>
	internal static bool IsKnownTypeName(string name)
	{
		if (name == null)
		{
			return false;
		}
		return name == "H" || name == "L" || name == "P" || name == StringLookup.sfz(-1029329637) || name == StringLookup.sfz(-1029329662) || name == StringLookup.sfz(-1029329651) || name == StringLookup.sfz(-1029329612) || name == StringLookup.sfz(-1029329601) || name == StringLookup.sfz(-1029329626) || name == StringLookup.sfz(-1029329330) || name == StringLookup.sfz(-1029329561) || name == StringLookup.sfz(-1029304795) || name == StringLookup.sfz(-1029329228) || name == StringLookup.sfz(-1029350561) || name == StringLookup.sfz(-1029329236) || name == StringLookup.sfz(-1029329473) || name == StringLookup.sfz(-1029304785) || name == StringLookup.sfz(-1029329417) || name == StringLookup.sfz(-1029363458) || name == StringLookup.sfz(-1029323527) || name == StringLookup.sfz(-1029329441) || name == StringLookup.sfz(-1029329326) || name == StringLookup.sfz(-1029349482) || name == StringLookup.sfz(-1029304744) || name == StringLookup.sfz(-1029329530);
	}

	/// <summary>
	/// True when some child, seen through any depth of transparent kind up to 16, has a known kind
	/// after alias resolution.
	/// </summary>
	private bool HasDependency(BuildContext context, PropertyBag node, int depth)
	{
		if (node == null || depth > 16)
		{
			return false;
		}
		foreach (NodeValue item in ResolveValues(context.Resolver, node.Get(StringLookup.sfz(-1029435931))))
		{
			PropertyBag child = ResolveValue(context.Resolver, item) as PropertyBag;
			if (child == null)
			{
				continue;
			}
			NormalizedString childKind = child.Get(StringLookup.sfz(-1029426928)) as NormalizedString;
			if (childKind == null)
			{
				continue;
			}
			if (childKind.GetName() == StringLookup.sfz(-1029329173))
			{
				if (HasDependency(context, child, depth + 1))
				{
					return true;
				}
			}
			else if (IsKnownTypeName(LookupAlias(context, childKind.GetName())))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True when any of the three text entries holds non-empty text.
	/// </summary>
	private bool HasDocumentationText(BuildContext context, PropertyBag node)
	{
		string[] keys = new string[3]
		{
			StringLookup.sfz(-1029352985),
			StringLookup.sfz(-1029328435),
			StringLookup.sfz(-1029433035)
		};
		foreach (string key in keys)
		{
			EncodedText text = ResolveValue(context.Resolver, node.Get(key)) as EncodedText;
			if (text != null && !string.IsNullOrEmpty(text.GetText()))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Collects children of the given kind, looking through transparent kinds up to depth 8. It
	/// does not search inside a match.
	/// </summary>
	private void CollectByKind(BuildContext context, PropertyBag node, string kind, List<PropertyBag> result, int depth)
	{
		if (node == null || depth > 8)
		{
			return;
		}
		foreach (NodeValue item in ResolveValues(context.Resolver, node.Get(StringLookup.sfz(-1029435931))))
		{
			PropertyBag child = ResolveValue(context.Resolver, item) as PropertyBag;
			if (child == null)
			{
				continue;
			}
			NormalizedString childKind = child.Get(StringLookup.sfz(-1029426928)) as NormalizedString;
			if (childKind == null)
			{
				continue;
			}
			if (childKind.GetName() == kind)
			{
				result.Add(child);
			}
			else if (childKind.GetName() == StringLookup.sfz(-1029329173))
			{
				CollectByKind(context, child, kind, result, depth + 1);
			}
		}
	}

	/// <summary>
	/// Returns the node's kids, except that a child in SingleValueNodes is replaced by its own
	/// kids. A bare id inside it becomes a synthesized reference carrying the inner or outer page,
	/// so AppendLink resolves it against that page. Without a page, the id passes through as it is.
	/// </summary>
	private List<NodeValue> ExpandNodes(BuildContext context, PropertyBag node, PropertyBag page)
	{
		List<NodeValue> result = new List<NodeValue>();
		foreach (NodeValue item in ResolveValues(context.Resolver, node.Get(StringLookup.sfz(-1029435931))))
		{
			PropertyBag child = ResolveValue(context.Resolver, item) as PropertyBag;
			if (child == null || !context.SingleValueNodes.Contains(child))
			{
				result.Add(item);
				continue;
			}
			NodeValue owner = child.Get(StringLookup.sfz(-1029353064)) ?? node.Get(StringLookup.sfz(-1029353064));
			foreach (NodeValue inner in ResolveValues(context.Resolver, child.Get(StringLookup.sfz(-1029435931))))
			{
				if (inner is NumericValue && owner != null)
				{
					PropertyBag reference = new PropertyBag();
					reference[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029329191));
					reference[StringLookup.sfz(-1029353064)] = owner;
					reference[StringLookup.sfz(-1029328309)] = inner;
					result.Add(reference);
				}
				else
				{
					result.Add(inner);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// True when a child, seen through transparent kinds to depth 8, has either of two kinds.
	/// </summary>
	private bool HasTypeReference(BuildContext context, PropertyBag node, int depth)
	{
		if (node == null || depth > 8)
		{
			return false;
		}
		foreach (NodeValue item in ResolveValues(context.Resolver, node.Get(StringLookup.sfz(-1029435931))))
		{
			PropertyBag child = ResolveValue(context.Resolver, item) as PropertyBag;
			if (child == null)
			{
				continue;
			}
			NormalizedString childKind = child.Get(StringLookup.sfz(-1029426928)) as NormalizedString;
			if (childKind == null)
			{
				continue;
			}
			if (childKind.GetName() == StringLookup.sfz(-1029329369) || childKind.GetName() == StringLookup.sfz(-1029329326))
			{
				return true;
			}
			if (childKind.GetName() == StringLookup.sfz(-1029329173) && HasTypeReference(context, child, depth + 1))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True when any kid, seen through transparent kinds, is a bare id or a marked-content
	/// reference.
	/// </summary>
	private bool HasNestedReference(BuildContext context, PropertyBag node, int depth)
	{
		if (node == null || depth > 8)
		{
			return false;
		}
		foreach (NodeValue item in ResolveValues(context.Resolver, node.Get(StringLookup.sfz(-1029435931))))
		{
			if (item is NumericValue)
			{
				return true;
			}
			PropertyBag child = ResolveValue(context.Resolver, item) as PropertyBag;
			if (child != null)
			{
				if (GetNameText(child.Get(StringLookup.sfz(-1029353013))) == StringLookup.sfz(-1029329191))
				{
					return true;
				}
				NormalizedString childKind = child.Get(StringLookup.sfz(-1029426928)) as NormalizedString;
				if (childKind != null && childKind.GetName() == StringLookup.sfz(-1029329173) && HasNestedReference(context, child, depth + 1))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Returns true, and queues the id for removal from the stream, only when the stream's GetPaintingByMcid
	/// table holds this id with the value false. A missing table, an absent id or true lets the
	/// caller link it. An unreadable stream gives GetPaintingByMcid null data.
	/// </summary>
	private bool CanLinkAt(BuildContext context, PdfStreamObject image, int mcid)
	{
		if (image == null)
		{
			return false;
		}
		if (!context.MarkedContentCache.TryGetValue(image, out var marks))
		{
			byte[] data = null;
			try
			{
				image.Decode();
				data = image.GetRawBytes();
			}
			catch
			{
				data = null;
			}
			marks = ComparisonTables.GetPaintingByMcid(data);
			context.MarkedContentCache[image] = marks;
		}
		bool alreadyMarked = false;
		if (marks == null || !marks.TryGetValue(mcid, out alreadyMarked) || alreadyMarked)
		{
			return false;
		}
		if (!context.PendingRemovals.TryGetValue(image, out var removals))
		{
			removals = new List<int>();
			context.PendingRemovals[image] = removals;
			context.ImagesToRewrite.Add(image);
		}
		removals.Add(mcid);
		return true;
	}

	/// <summary>
	/// Adds a reference for the link image and records the id's owning parent. A second link of the
	/// same id overwrites the earlier parent.
	/// </summary>
	private void AddSortedEntry(BuildContext context, LinkRecord record, int mcid, ItemWrapper parentRef, ValueList target)
	{
		PropertyBag reference = new PropertyBag();
		reference[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029329191));
		reference[StringLookup.sfz(-1029353064)] = new ItemWrapper(record.PageNode);
		reference[StringLookup.sfz(-1029329213)] = new ItemWrapper(record.Image);
		reference[StringLookup.sfz(-1029328309)] = new NumericValue(mcid);
		target.Add(reference);
		if (!context.SlotsByImage.TryGetValue(record.Image, out var slots))
		{
			slots = new SortedDictionary<int, NodeValue>();
			context.SlotsByImage[record.Image] = slots;
			context.ImagesWithSlots.Add(record.Image);
		}
		slots[mcid] = parentRef;
	}

	/// <summary>
	/// Same as AddSortedEntry, but for a stream other than the page image, recorded in the return
	/// slots.
	/// </summary>
	private void AddTypedEntry(BuildContext context, PropertyBag page, PdfStreamObject stream, int mcid, ItemWrapper parentRef, ValueList target)
	{
		PropertyBag reference = new PropertyBag();
		reference[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029329191));
		reference[StringLookup.sfz(-1029353064)] = new ItemWrapper(page);
		reference[StringLookup.sfz(-1029329213)] = new ItemWrapper(stream);
		reference[StringLookup.sfz(-1029328309)] = new NumericValue(mcid);
		target.Add(reference);
		if (!context.ReturnSlotsByImage.TryGetValue(stream, out var slots))
		{
			slots = new SortedDictionary<int, NodeValue>();
			context.ReturnSlotsByImage[stream] = slots;
			context.ImagesWithReturns.Add(stream);
		}
		slots[mcid] = parentRef;
	}

	/// <summary>
	/// Adds an object reference to an annotation, redirected through ReplacementMap. Nothing is
	/// added when no linked page lists the annotation. The annotation gets the next number and its
	/// parent-tree entry points straight at parentRef, not at an array.
	/// </summary>
	private void LinkDependencies(BuildContext context, PropertyBag item, PropertyBag node, ItemWrapper parentRef, ValueList kids)
	{
		PropertyBag target = ResolveValue(context.Resolver, item.Get(StringLookup.sfz(-1029353178))) as PropertyBag;
		if (target == null)
		{
			return;
		}
		if (ReplacementMap.TryGetValue(target, out var replacement))
		{
			target = replacement;
		}
		if (!context.ChildOwnerMap.TryGetValue(target, out var owner))
		{
			return;
		}
		PropertyBag reference = new PropertyBag();
		reference[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029353155));
		reference[StringLookup.sfz(-1029353064)] = new ItemWrapper(owner);
		reference[StringLookup.sfz(-1029353178)] = new ItemWrapper(target);
		kids.Add(reference);
		int index = context.NextIndex++;
		target[StringLookup.sfz(-1029353199)] = new NumericValue(index);
		if (!target.ContainsKey(StringLookup.sfz(-1029361730)))
		{
			// The annotation text comes from the element's own text, then from the target's type
			// name, then from a fixed fallback. An existing value is never replaced.
			string text = GetStringValue(node.Get(StringLookup.sfz(-1029352985)));
			if (string.IsNullOrEmpty(text))
			{
				text = ResolveTypeName(context.Resolver, target);
			}
			if (string.IsNullOrEmpty(text))
			{
				text = StringLookup.sfz(-1029352849);
			}
			target[StringLookup.sfz(-1029361730)] = new EncodedText(text);
		}
		if (!target.ContainsKey(StringLookup.sfz(-1029438104)))
		{
			target[StringLookup.sfz(-1029438104)] = new NumericValue(4);
		}
		context.Entries.Add(new KeyValuePair<int, NodeValue>(index, parentRef));
	}

	/// <summary>
	/// Gives every child of each linked page that is still unnumbered its own element under the
	/// document node, so no page child is left out of the tree. It does nothing unless the document
	/// node's kid entry is a plain list.
	/// </summary>
	private void LinkPendingMembers(BuildContext context, List<PropertyBag> pages, PropertyBag documentNode, ItemWrapper documentRef)
	{
		if (documentNode == null)
		{
			return;
		}
		ValueList kids = documentNode.Get(StringLookup.sfz(-1029435931)) as ValueList;
		if (kids == null)
		{
			return;
		}
		foreach (PropertyBag page in pages)
		{
			foreach (PropertyBag member in EnumerateChildren(page))
			{
				if (member.ContainsKey(StringLookup.sfz(-1029353199)))
				{
					continue;
				}
				NormalizedString subtype = ResolveValue(null, member.Get(StringLookup.sfz(-1029433788))) as NormalizedString;
				string kind = StringLookup.sfz(-1029352849);
				// The subtype picks the kind: one subtype matched case-insensitively gives one
				// kind, and any other subtype apart from the default gives a third kind.
				bool isSpecial = subtype != null && string.Equals(subtype.GetName(), StringLookup.sfz(-1029353214), StringComparison.OrdinalIgnoreCase);
				if (isSpecial)
				{
					kind = StringLookup.sfz(-1029361699);
				}
				else if (subtype != null && !string.Equals(subtype.GetName(), StringLookup.sfz(-1029352849), StringComparison.OrdinalIgnoreCase))
				{
					kind = StringLookup.sfz(-1029353167);
				}
				context.UsedKinds[kind] = true;
				PropertyBag element = new PropertyBag();
				element[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029352972));
				element[StringLookup.sfz(-1029426928)] = new NormalizedString(kind);
				element[StringLookup.sfz(-1029426299)] = documentRef;
				element[StringLookup.sfz(-1029353064)] = new ItemWrapper(page);
				PropertyBag reference = new PropertyBag();
				reference[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029353155));
				reference[StringLookup.sfz(-1029353064)] = new ItemWrapper(page);
				reference[StringLookup.sfz(-1029353178)] = new ItemWrapper(member);
				// Here the element's kid entry is the single reference itself, not a list.
				element[StringLookup.sfz(-1029435931)] = reference;
				ItemWrapper elementRef = new ItemWrapper(element);
				kids.Add(elementRef);
				int index = context.NextIndex++;
				member[StringLookup.sfz(-1029353199)] = new NumericValue(index);
				EncodedText contents = ResolveValue(null, member.Get(StringLookup.sfz(-1029361730))) as EncodedText;
				if (contents == null || string.IsNullOrEmpty(contents.GetText()))
				{
					// Missing text comes from the node name for the special subtype, otherwise
					// from the type name, and finally from the kind string.
					string text = (isSpecial ? ResolveNodeName(member) : ResolveTypeName(null, member));
					if (string.IsNullOrEmpty(text))
					{
						text = kind;
					}
					member[StringLookup.sfz(-1029361730)] = new EncodedText(text);
				}
				if (!member.ContainsKey(StringLookup.sfz(-1029438104)))
				{
					member[StringLookup.sfz(-1029438104)] = new NumericValue(4);
				}
				context.Entries.Add(new KeyValuePair<int, NodeValue>(index, elementRef));
			}
		}
	}

	internal Dictionary<string, PropertyBag> GetNamedEntries()
	{
		return NamedEntries;
	}

	internal void SetNamedEntries(Dictionary<string, PropertyBag> entries)
	{
		NamedEntries = entries;
	}

	/// <summary>
	/// Attaches each named member found on a linked page to the element registered under its name.
	/// FallbackTargets is used only when NamedTargets has no entry, and that target's kind is then
	/// forced. Members that are already numbered are skipped.
	/// </summary>
	private void LinkNamedEntries(BuildContext context, List<PropertyBag> pages)
	{
		if (GetNamedEntries() == null || GetNamedEntries().Count == 0 || (context.NamedTargets.Count == 0 && context.FallbackTargets.Count == 0))
		{
			return;
		}
		Dictionary<PropertyBag, PropertyBag> owners = new Dictionary<PropertyBag, PropertyBag>();
		foreach (PropertyBag page in pages)
		{
			foreach (PropertyBag child in EnumerateChildren(page))
			{
				owners[child] = page;
			}
		}
		foreach (KeyValuePair<string, PropertyBag> entry in GetNamedEntries())
		{
			PropertyBag member = entry.Value;
			if (member == null)
			{
				continue;
			}
			if (member.ContainsKey(StringLookup.sfz(-1029353199)) || !owners.TryGetValue(member, out var page))
			{
				continue;
			}
			if (!context.NamedTargets.TryGetValue(entry.Key, out var target))
			{
				if (!context.FallbackTargets.TryGetValue(entry.Key, out target))
				{
					continue;
				}
				target[StringLookup.sfz(-1029426928)] = new NormalizedString(StringLookup.sfz(-1029361699));
				context.UsedKinds[StringLookup.sfz(-1029361699)] = true;
			}
			PropertyBag reference = new PropertyBag();
			reference[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029353155));
			reference[StringLookup.sfz(-1029353064)] = new ItemWrapper(page);
			reference[StringLookup.sfz(-1029353178)] = new ItemWrapper(member);
			NodeValue existing = target.Get(StringLookup.sfz(-1029435931));
			// A single existing kid is wrapped in a list so the reference can be added next to it.
			ValueList kids = ResolveValue(null, existing) as ValueList;
			if (kids == null)
			{
				kids = new ValueList();
				if (existing != null)
				{
					kids.Add(existing);
				}
				target[StringLookup.sfz(-1029435931)] = kids;
			}
			kids.Add(reference);
			// Attributes are added only when the target already had other kids, so a target
			// holding just this member gets none.
			if (kids.Count() > 1)
			{
				AppendDocEntry(target, member);
			}
			int index = context.NextIndex++;
			member[StringLookup.sfz(-1029353199)] = new NumericValue(index);
			EncodedText contents = ResolveValue(null, member.Get(StringLookup.sfz(-1029361730))) as EncodedText;
			if (contents == null || string.IsNullOrEmpty(contents.GetText()))
			{
				member[StringLookup.sfz(-1029361730)] = new EncodedText(ResolveNodeName(member) ?? StringLookup.sfz(-1029304757));
			}
			if (!member.ContainsKey(StringLookup.sfz(-1029438104)))
			{
				member[StringLookup.sfz(-1029438104)] = new NumericValue(4);
			}
			context.Entries.Add(new KeyValuePair<int, NodeValue>(index, new ItemWrapper(target)));
		}
	}

	/// <summary>
	/// Walks the member and its ancestors until one has a type entry, and reads flags from that
	/// same node. The type and whether bit 32768 is set choose one of three roles. Two of the roles
	/// also get a state value from the member. The attribute dictionary is added beside any
	/// existing attributes.
	/// </summary>
	private static void AppendDocEntry(PropertyBag node, PropertyBag member)
	{
		string fieldType = null;
		int flags = 0;
		for (PropertyBag current = member; current != null && fieldType == null; current = ResolveValue(null, current.Get(StringLookup.sfz(-1029362053))) as PropertyBag)
		{
			NormalizedString type = ResolveValue(null, current.Get(StringLookup.sfz(-1029351501))) as NormalizedString;
			if (type == null)
			{
				continue;
			}
			fieldType = type.GetName();
			NumericValue fieldFlags = ResolveValue(null, current.Get(StringLookup.sfz(-1029333756))) as NumericValue;
			if (fieldFlags != null)
			{
				flags = fieldFlags.ToInt32();
			}
		}
		string role = ((fieldType == StringLookup.sfz(-1029333734)) ? (((flags & 32768) != 0) ? StringLookup.sfz(-1029304724) : StringLookup.sfz(-1029304731)) : StringLookup.sfz(-1029304710));
		PropertyBag attributes = new PropertyBag();
		attributes[StringLookup.sfz(-1029437410)] = new NormalizedString(StringLookup.sfz(-1029304937));
		attributes[StringLookup.sfz(-1029304954)] = new NormalizedString(role);
		if (role != StringLookup.sfz(-1029304710))
		{
			NormalizedString state = ResolveValue(null, member.Get(StringLookup.sfz(-1029351705))) as NormalizedString;
			attributes[StringLookup.sfz(-1029304909)] = new NormalizedString((state != null && state.GetName() != StringLookup.sfz(-1029333745)) ? StringLookup.sfz(-1029304917) : StringLookup.sfz(-1029304927));
		}
		NodeValue existing = ResolveValue(null, node.Get(StringLookup.sfz(-1029434923)));
		if (existing == null)
		{
			node[StringLookup.sfz(-1029434923)] = attributes;
			return;
		}
		ValueList list = existing as ValueList;
		// A single existing attribute value, left unresolved, becomes the first element of a new
		// list.
		if (list == null)
		{
			list = new ValueList();
			list.Add(node.Get(StringLookup.sfz(-1029434923)));
		}
		list.Add(attributes);
		node[StringLookup.sfz(-1029434923)] = list;
	}

	/// <summary>
	/// Climbs the ancestor chain. The first non-empty text under one key is taken at any level, but
	/// the second key counts only on ancestors, never on the node itself.
	/// </summary>
	private static string ResolveNodeName(PropertyBag node)
	{
		for (PropertyBag current = node; current != null; current = ResolveValue(null, current.Get(StringLookup.sfz(-1029362053))) as PropertyBag)
		{
			EncodedText tooltip = ResolveValue(null, current.Get(StringLookup.sfz(-1029302730))) as EncodedText;
			if (tooltip != null && !string.IsNullOrEmpty(tooltip.GetText()))
			{
				return tooltip.GetText();
			}
			EncodedText name = ResolveValue(null, current.Get(StringLookup.sfz(-1029423772))) as EncodedText;
			if (name != null && !string.IsNullOrEmpty(name.GetText()) && (object)current != node)
			{
				return name.GetText();
			}
		}
		return null;
	}

	/// <summary>
	/// Builds a new enumerator on every call. Callers that need a count copy it into a list first.
	/// </summary>
	private static IEnumerable<PropertyBag> EnumerateChildren(PropertyBag node)
	{
		return EnumerateSubItems(node);
	}

	/// <summary>
	/// Reads text from the node's attribute dictionary. It returns null when there is no dictionary
	/// or the value is not text.
	/// </summary>
	private static string ResolveTypeName(PdfReader reader, PropertyBag node)
	{
		PropertyBag attributes = ResolveValue(reader, node.Get(StringLookup.sfz(-1029434923))) as PropertyBag;
		if (attributes == null)
		{
			return null;
		}
		return GetStringValue(ResolveValue(reader, attributes.Get(StringLookup.sfz(-1029328224))));
	}

	private static string GetStringValue(NodeValue value)
	{
		if (!(value is EncodedText text))
		{
			return null;
		}
		return text.GetText();
	}

	/// <summary>
	/// Strips metadata with its own visited map, then scans with filtering enabled using the
	/// caller's visited map.
	/// </summary>
	internal static void ScanImage(PdfStreamObject image, Dictionary<PdfStreamObject, bool> visited)
	{
		if (image == null)
		{
			return;
		}
		StripImageMetadata(image, new Dictionary<PdfStreamObject, bool>());
		PropertyBag resources = ResolveValue(null, image.Get(StringLookup.sfz(-1029361722))) as PropertyBag;
		ScanImageDetail(image, resources, null, visited, false);
	}

	private static void ScanImageWithNode(PdfStreamObject image, PropertyBag resources, PdfReader reader, Dictionary<PdfStreamObject, bool> visited)
	{
		ScanImageDetail(image, resources, reader, visited, false);
	}

	/// <summary>
	/// Marks the stream as visited before reading it, so cycles through nested images end. Without
	/// preserveAll, a first MarkArtifacts pass lists names, FilterNames picks the ones to protect, and the
	/// list is cleared before the rewrite pass fills it again. Named images of the nested subtype
	/// are then scanned with their own resources.
	/// </summary>
	private static void ScanImageDetail(PdfStreamObject image, PropertyBag resources, PdfReader reader, Dictionary<PdfStreamObject, bool> visited, bool preserveAll)
	{
		if (image == null || visited.ContainsKey(image))
		{
			return;
		}
		visited[image] = true;
		byte[] data;
		try
		{
			image.Decode();
			data = image.GetRawBytes();
		}
		catch
		{
			return;
		}
		List<string> names = new List<string>();
		List<string> protectedNames = null;
		if (!preserveAll)
		{
			ComparisonTables.MarkArtifacts(data, names, false);
			protectedNames = FilterNames(names, resources, reader);
			names.Clear();
		}
		byte[] rewritten = ComparisonTables.MarkArtifacts(data, names, preserveAll, (ICollection<string>)protectedNames);
		if (rewritten != null)
		{
			image.SetData(rewritten);
		}
		if (resources == null || names.Count == 0)
		{
			return;
		}
		PropertyBag xObjects = ResolveValue(reader, resources.Get(StringLookup.sfz(-1029361745))) as PropertyBag;
		if (xObjects == null)
		{
			return;
		}
		Dictionary<string, bool> seen = new Dictionary<string, bool>();
		foreach (string name in names)
		{
			if (name == null || seen.ContainsKey(name))
			{
				continue;
			}
			seen[name] = true;
			PdfStreamObject child = ResolveValue(reader, xObjects.Get(name)) as PdfStreamObject;
			if (child == null || visited.ContainsKey(child))
			{
				continue;
			}
			NormalizedString subtype = ResolveValue(reader, child.Get(StringLookup.sfz(-1029433788))) as NormalizedString;
			if (subtype != null && subtype.GetName() == StringLookup.sfz(-1029361699))
			{
				PropertyBag childResources = ResolveValue(reader, child.Get(StringLookup.sfz(-1029361722))) as PropertyBag;
				ScanImageDetail(child, childResources, reader, visited, preserveAll);
			}
		}
	}

	/// <summary>
	/// For each link image with slots, calls TagUnmarkedContent with the highest slot id plus one as the first
	/// free id; for example, keys {0, 3} give 4. PendingEntry gives the entry.aglr callbacks access
	/// to the record and its slots. The stream is replaced only when something was inserted.
	/// </summary>
	private void ProcessEntries(BuildContext context)
	{
		foreach (LinkRecord link in Links)
		{
			PendingEntry entry = new PendingEntry();
			entry.Record = link;
			if (!context.SlotsByImage.TryGetValue(entry.Record.Image, out entry.SortedSlots) || entry.SortedSlots.Count == 0)
			{
				continue;
			}
			byte[] data;
			try
			{
				entry.Record.Image.Decode();
				data = entry.Record.Image.GetRawBytes();
			}
			catch
			{
				continue;
			}
			int nextMcid = 0;
			foreach (int key in entry.SortedSlots.Keys)
			{
				if (key >= nextMcid)
				{
					nextMcid = key + 1;
				}
			}
			List<ComparisonTables.MeasureResult> inserted;
			byte[] rewritten = ComparisonTables.TagUnmarkedContent(data, nextMcid, new Func<int, bool>(entry.aglr), new Func<ComparisonTables.MeasureResult, bool>(entry.aglr), out inserted);
			if (rewritten != null && inserted.Count > 0)
			{
				entry.Record.Image.SetData(rewritten);
			}
		}
	}

	/// <summary>
	/// Places a reference for the new id measure.Width next to an existing id. The code tries
	/// Height first and inserts after it, otherwise Offset and inserts before it. For example, kids
	/// [ref3, ref5] with Height 3 and Width 7 become [ref3, ref7, ref5]. If the neighbour is not
	/// among the kids, the reference goes at the end (after) or the start (before). It returns
	/// false when neither id has a slot or its parent cannot be resolved.
	/// </summary>
	private static bool TryAddSortedEntry(LinkRecord record, SortedDictionary<int, NodeValue> slots, ComparisonTables.MeasureResult measure)
	{
		NodeValue slot;
		int mcid = measure.Height;
		bool after = true;
		if (mcid < 0 || !slots.TryGetValue(mcid, out slot))
		{
			mcid = measure.Offset;
			after = false;
			if (mcid < 0 || !slots.TryGetValue(mcid, out slot))
			{
				return false;
			}
		}
		ItemWrapper parentRef = slot as ItemWrapper;
		PropertyBag parent = ((parentRef != null) ? (ResolveValue(null, parentRef) as PropertyBag) : null);
		if (parent == null)
		{
			return false;
		}
		ValueList kids = ResolveValue(null, parent.Get(StringLookup.sfz(-1029435931))) as ValueList;
		if (kids == null)
		{
			// A single kid is wrapped in a list so the new reference can sit beside it. An element
			// with no kids is left alone.
			NodeValue single = parent.Get(StringLookup.sfz(-1029435931));
			if (single == null)
			{
				return false;
			}
			kids = new ValueList();
			kids.Add(single);
			parent[StringLookup.sfz(-1029435931)] = kids;
		}
		PropertyBag reference = new PropertyBag();
		reference[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029329191));
		reference[StringLookup.sfz(-1029353064)] = new ItemWrapper(record.PageNode);
		reference[StringLookup.sfz(-1029329213)] = new ItemWrapper(record.Image);
		reference[StringLookup.sfz(-1029328309)] = new NumericValue(measure.Width);
		int position = (after ? kids.Count() : 0);
		for (int i = 0; i < kids.Count(); i++)
		{
			NodeValue kid = ResolveValue(null, kids[i]);
			PropertyBag kidNode = kid as PropertyBag;
			NumericValue kidMcid = ((kidNode != null) ? (ResolveValue(null, kidNode.Get(StringLookup.sfz(-1029328309))) as NumericValue) : (kid as NumericValue));
			if (kidMcid != null && kidMcid.ToInt32() == mcid)
			{
				position = (after ? (i + 1) : i);
				break;
			}
		}
		kids.Insert(position, reference);
		// Records the new id's owner, so it enters the slot array built in BuildDocument.
		slots[measure.Width] = parentRef;
		return true;
	}

	/// <summary>
	/// Finds list elements in the tree that have no format attribute yet and decodes the text of
	/// each item's label children. When every label decodes, it adds an attribute dictionary with
	/// the chosen format. Text is decoded once per stream for all ids needed across all lists.
	/// </summary>
	private static void ApplyNumberingLabels(PropertyBag node, PdfReader reader, bool allowFallback)
	{
		List<PropertyBag> lists = new List<PropertyBag>();
		CollectLabeledNodes(node, lists, new HashSet<PropertyBag>(new ReferenceComparer<PropertyBag>()));
		List<KeyValuePair<PropertyBag, List<List<KeyValuePair<PdfStreamObject, int>>>>> labeled = new List<KeyValuePair<PropertyBag, List<List<KeyValuePair<PdfStreamObject, int>>>>>();
		Dictionary<PdfStreamObject, HashSet<int>> mcidsByStream = new Dictionary<PdfStreamObject, HashSet<int>>(new ReferenceComparer<PdfStreamObject>());
		foreach (PropertyBag list in lists)
		{
			if (HasCaption(list))
			{
				continue;
			}
			List<List<KeyValuePair<PdfStreamObject, int>>> labels = new List<List<KeyValuePair<PdfStreamObject, int>>>();
			foreach (PropertyBag item in GetChildNodes(list))
			{
				if (GetNodeKind(item) != StringLookup.sfz(-1029329330))
				{
					continue;
				}
				foreach (PropertyBag label in GetChildNodes(item))
				{
					if (GetNodeKind(label) == StringLookup.sfz(-1029329381))
					{
						List<KeyValuePair<PdfStreamObject, int>> references = new List<KeyValuePair<PdfStreamObject, int>>();
						CollectReferences(label, references, 0);
						labels.Add(references);
						foreach (KeyValuePair<PdfStreamObject, int> reference in references)
						{
							if (!mcidsByStream.TryGetValue(reference.Key, out var mcids))
							{
								mcids = new HashSet<int>();
								mcidsByStream[reference.Key] = mcids;
							}
							mcids.Add(reference.Value);
						}
					}
				}
			}
			if (labels.Count > 0)
			{
				labeled.Add(new KeyValuePair<PropertyBag, List<List<KeyValuePair<PdfStreamObject, int>>>>(list, labels));
			}
		}
		if (labeled.Count == 0)
		{
			return;
		}
		Dictionary<PdfStreamObject, Dictionary<int, string>> texts = new Dictionary<PdfStreamObject, Dictionary<int, string>>(new ReferenceComparer<PdfStreamObject>());
		foreach (KeyValuePair<PdfStreamObject, HashSet<int>> entry in mcidsByStream)
		{
			texts[entry.Key] = DecodeTextTable(entry.Key, entry.Value, reader);
		}
		foreach (KeyValuePair<PropertyBag, List<List<KeyValuePair<PdfStreamObject, int>>>> entry in labeled)
		{
			List<string> labelTexts = new List<string>();
			foreach (List<KeyValuePair<PdfStreamObject, int>> references in entry.Value)
			{
				// A label without references, or a reference whose text is missing, leaves the
				// whole list without a format.
				if (references.Count == 0)
				{
					labelTexts = null;
					break;
				}
				StringBuilder builder = new StringBuilder();
				foreach (KeyValuePair<PdfStreamObject, int> reference in references)
				{
					Dictionary<int, string> table = texts[reference.Key];
					if (table == null || !table.TryGetValue(reference.Value, out var text))
					{
						builder = null;
						break;
					}
					builder.Append(text);
				}
				if (builder == null)
				{
					labelTexts = null;
					break;
				}
				labelTexts.Add(builder.ToString());
			}
			string format = ((labelTexts == null) ? null : ChooseNumberFormat(labelTexts, allowFallback));
			if (format == null)
			{
				continue;
			}
			PropertyBag attributes = new PropertyBag();
			attributes[StringLookup.sfz(-1029437410)] = new NormalizedString(StringLookup.sfz(-1029329287));
			attributes[StringLookup.sfz(-1029329310)] = new NormalizedString(format);
			PropertyBag listNode = entry.Key;
			// Merges with existing attributes the same way AppendDocEntry does: none gives a plain
			// value, one value becomes a list of two.
			NodeValue existing = PdfReader.Resolve(listNode.Get(StringLookup.sfz(-1029434923)));
			if (existing == null)
			{
				listNode[StringLookup.sfz(-1029434923)] = attributes;
				continue;
			}
			ValueList values = existing as ValueList;
			if (values == null)
			{
				values = new ValueList();
				values.Add(listNode.Get(StringLookup.sfz(-1029434923)));
			}
			values.Add(attributes);
			listNode[StringLookup.sfz(-1029434923)] = values;
		}
	}

	/// <summary>
	/// Trims punctuation and spaces and then tries decimal, lower roman, upper roman, lower letters
	/// and upper letters, in that order. For example, ["1.", "2."] gives decimal, ["i)", "ii)"]
	/// lower roman, and ["c", "d"] lower letters, because 100 and 500 are not consecutive. A single
	/// "i" is taken as roman because roman is tried before letters.
	/// </summary>
	internal static string ChooseNumberFormat(IList<string> labels, bool allowFallback)
	{
		if (labels == null || labels.Count == 0)
		{
			return null;
		}
		List<string> trimmed = new List<string>();
		foreach (string label in labels)
		{
			if (label == null)
			{
				return null;
			}
			trimmed.Add(label.Trim(' ', '\u00a0', '\t', '.', ')', '(', ']', '[', ':', '\u200f', '\u200e'));
		}
		if (IsSequence(trimmed, ParseDecimal, false, true))
		{
			return StringLookup.sfz(-1029304878);
		}
		if (IsSequence(trimmed, ParseRoman, false, false))
		{
			return StringLookup.sfz(-1029304896);
		}
		if (IsSequence(trimmed, ParseRoman, true, false))
		{
			return StringLookup.sfz(-1029304845);
		}
		if (IsSequence(trimmed, ParseAlphabetic, false, false))
		{
			return StringLookup.sfz(-1029304862);
		}
		if (IsSequence(trimmed, ParseAlphabetic, true, false))
		{
			return StringLookup.sfz(-1029305067);
		}
		if (!allowFallback)
		{
			return null;
		}
		// Fallback, only when allowed: a single label without letters or digits, or labels that
		// are all the same, give one value; anything else gives the other. A single label that has
		// text, such as ["b"], gets the second value.
		bool allSame = true;
		bool hasText = false;
		foreach (string label in trimmed)
		{
			if (label != trimmed[0])
			{
				allSame = false;
			}
			for (int i = 0; i < label.Length; i++)
			{
				if (char.IsLetterOrDigit(label[i]))
				{
					hasText = true;
				}
			}
		}
		if ((trimmed.Count <= 1 || allSame) && !(trimmed.Count == 1 && hasText))
		{
			return StringLookup.sfz(-1029329514);
		}
		return StringLookup.sfz(-1029305084);
	}

	/// <summary>
	/// Each label must be non-empty, in the required case, and parse to exactly one more than the
	/// previous label. A single label passes when allowSingle is set or its value is 1, so ["a"]
	/// passes and ["b"] does not.
	/// </summary>
	private static bool IsSequence(List<string> labels, Func<string, int> parser, bool upperCase, bool allowSingle)
	{
		int previous = -1;
		foreach (string label in labels)
		{
			if (label.Length == 0)
			{
				return false;
			}
			if (upperCase ? (label != label.ToUpperInvariant()) : (label != label.ToLowerInvariant()))
			{
				return false;
			}
			int value = parser(label.ToLowerInvariant());
			if (value < 0 || (previous >= 0 && value != previous + 1))
			{
				return false;
			}
			previous = value;
		}
		if (labels.Count <= 1 && !allowSingle)
		{
			return previous == 1;
		}
		return true;
	}

	/// <summary>
	/// At most nine digits, so the value cannot overflow an int. char.IsDigit also accepts other
	/// Unicode decimal digits, and GetNumericValue gives their value.
	/// </summary>
	private static int ParseDecimal(string text)
	{
		if (text.Length == 0 || text.Length > 9)
		{
			return -1;
		}
		int value = 0;
		foreach (char ch in text)
		{
			if (!char.IsDigit(ch))
			{
				return -1;
			}
			value = value * 10 + (int)char.GetNumericValue(ch);
		}
		return value;
	}

	/// <summary>
	/// Only a single lowercase letter is accepted: 'a' gives 1 and 'z' gives 26.
	/// </summary>
	private static int ParseAlphabetic(string text)
	{
		if (text.Length != 1 || text[0] < 'a' || text[0] > 'z')
		{
			return -1;
		}
		return text[0] - 97 + 1;
	}

	/// <summary>
	/// Reads right to left and subtracts any digit smaller than the largest seen so far. For
	/// example, "xiv" gives 5, then 5-1=4, then 4+10=14. The form is not checked, so "iiii" gives
	/// 4.
	/// </summary>
	private static int ParseRoman(string text)
	{
		int total = 0;
		int highest = 0;
		for (int i = text.Length - 1; i >= 0; i--)
		{
			int digit = text[i] switch
			{
				'i' => 1, 
				'v' => 5, 
				'x' => 10, 
				'l' => 50, 
				'c' => 100, 
				'd' => 500, 
				'm' => 1000, 
				_ => -1, 
			};
			if (digit < 0)
			{
				return -1;
			}
			total += ((digit < highest) ? (-digit) : digit);
			if (digit > highest)
			{
				highest = digit;
			}
		}
		return total;
	}

	/// <summary>
	/// Visits the tree in pre-order with an identity set, so a node reached twice is collected
	/// once.
	/// </summary>
	private static void CollectLabeledNodes(PropertyBag node, List<PropertyBag> result, HashSet<PropertyBag> seen)
	{
		if (node == null || !seen.Add(node))
		{
			return;
		}
		if (GetNodeKind(node) == StringLookup.sfz(-1029436472))
		{
			result.Add(node);
		}
		foreach (PropertyBag child in GetChildNodes(node))
		{
			CollectLabeledNodes(child, result, seen);
		}
	}

	/// <summary>
	/// True when any attribute dictionary already has the format key that ApplyNumberingLabels
	/// writes, so a list is never labelled twice.
	/// </summary>
	private static bool HasCaption(PropertyBag node)
	{
		List<NodeValue> values = new List<NodeValue>();
		NodeValue attributes = PdfReader.Resolve(node.Get(StringLookup.sfz(-1029434923)));
		if (attributes is ValueList list)
		{
			for (int i = 0; i < list.Count(); i++)
			{
				values.Add(PdfReader.Resolve(list[i]));
			}
		}
		else if (attributes != null)
		{
			values.Add(attributes);
		}
		foreach (NodeValue value in values)
		{
			if (value is PropertyBag entry && entry.Get(StringLookup.sfz(-1029329310)) != null)
			{
				return true;
			}
		}
		return false;
	}

	private static string GetNodeKind(PropertyBag node)
	{
		NormalizedString kind = PdfReader.Resolve(node.Get(StringLookup.sfz(-1029426928))) as NormalizedString;
		return kind?.GetName();
	}

	/// <summary>
	/// Returns only dictionary children that have a kind, so references and bare ids are left out.
	/// </summary>
	private static List<PropertyBag> GetChildNodes(PropertyBag node)
	{
		List<PropertyBag> result = new List<PropertyBag>();
		NodeValue kids = PdfReader.Resolve(node.Get(StringLookup.sfz(-1029435931)));
		List<NodeValue> values = new List<NodeValue>();
		if (kids is ValueList list)
		{
			for (int i = 0; i < list.Count(); i++)
			{
				values.Add(PdfReader.Resolve(list[i]));
			}
		}
		else if (kids != null)
		{
			values.Add(kids);
		}
		foreach (NodeValue value in values)
		{
			if (value is PropertyBag child && child.Get(StringLookup.sfz(-1029426928)) != null)
			{
				result.Add(child);
			}
		}
		return result;
	}

	/// <summary>
	/// Collects stream and id pairs from reference dictionaries, descending through child elements
	/// to depth 8. Bare ids and references without a stream are ignored.
	/// </summary>
	private static void CollectReferences(PropertyBag node, List<KeyValuePair<PdfStreamObject, int>> result, int depth)
	{
		if (depth > 8)
		{
			return;
		}
		NodeValue kids = PdfReader.Resolve(node.Get(StringLookup.sfz(-1029435931)));
		List<NodeValue> values = new List<NodeValue>();
		if (kids is ValueList list)
		{
			for (int i = 0; i < list.Count(); i++)
			{
				values.Add(PdfReader.Resolve(list[i]));
			}
		}
		else if (kids != null)
		{
			values.Add(kids);
		}
		foreach (NodeValue value in values)
		{
			if (!(value is PropertyBag child))
			{
				continue;
			}
			if (child.Get(StringLookup.sfz(-1029426928)) != null)
			{
				CollectReferences(child, result, depth + 1);
				continue;
			}
			PdfStreamObject stream = PdfReader.Resolve(child.Get(StringLookup.sfz(-1029329213))) as PdfStreamObject;
			NumericValue mcid = PdfReader.Resolve(child.Get(StringLookup.sfz(-1029328309))) as NumericValue;
			if (stream != null && mcid != null)
			{
				result.Add(new KeyValuePair<PdfStreamObject, int>(stream, mcid.ToInt32()));
			}
		}
	}

	/// <summary>
	/// Maps each requested id to its decoded text. An id with no run gets an empty string, and an
	/// id whose run cannot be fully decoded is absent. It returns null when the stream cannot be
	/// read or has no runs.
	/// </summary>
	private static Dictionary<int, string> DecodeTextTable(PdfStreamObject image, HashSet<int> mcids, PdfReader reader)
	{
		byte[] data;
		try
		{
			image.Decode();
			data = image.GetRawBytes();
		}
		catch
		{
			return null;
		}
		Dictionary<int, List<KeyValuePair<string, byte[]>>> runs = ComparisonTables.ReadShownStrings(data, (ICollection<int>)mcids);
		if (runs == null)
		{
			return null;
		}
		PropertyBag resources = ResolveValue(reader, image.Get(StringLookup.sfz(-1029361722))) as PropertyBag;
		PropertyBag fonts = ((resources != null) ? (ResolveValue(reader, resources.Get(StringLookup.sfz(-1029361692))) as PropertyBag) : null);
		Dictionary<string, KeyValuePair<int, Dictionary<int, string>>> decoders = new Dictionary<string, KeyValuePair<int, Dictionary<int, string>>>();
		Dictionary<int, string> result = new Dictionary<int, string>();
		foreach (KeyValuePair<int, List<KeyValuePair<string, byte[]>>> run in runs)
		{
			StringBuilder builder = new StringBuilder();
			bool complete = true;
			foreach (KeyValuePair<string, byte[]> segment in run.Value)
			{
				KeyValuePair<int, Dictionary<int, string>> decoder;
				// Decoders are cached per font name. Segments without a font name get a decoder
				// with no map, which makes the run fail.
				if (segment.Key == null || !decoders.TryGetValue(segment.Key, out decoder))
				{
					decoder = GetDecoder((fonts == null || segment.Key == null) ? null : (ResolveValue(reader, fonts.Get(segment.Key)) as PropertyBag), reader);
					if (segment.Key != null)
					{
						decoders[segment.Key] = decoder;
					}
				}
				if (decoder.Value == null)
				{
					complete = false;
					break;
				}
				byte[] bytes = segment.Value;
				// Two-byte codes are big-endian: bytes 0x00 0x41 give 65. A trailing odd byte is
				// ignored, and an unmapped code 0 is skipped without failing the run.
				for (int i = 0; i + decoder.Key <= bytes.Length; i += decoder.Key)
				{
					int code = ((decoder.Key == 2) ? ((bytes[i] << 8) | bytes[i + 1]) : bytes[i]);
					if (decoder.Value.TryGetValue(code, out var text))
					{
						builder.Append(text);
					}
					else if (code != 0)
					{
						complete = false;
						break;
					}
				}
				if (!complete)
				{
					break;
				}
			}
			if (complete)
			{
				result[run.Key] = builder.ToString();
			}
		}
		foreach (int mcid in mcids)
		{
			if (!runs.ContainsKey(mcid))
			{
				result[mcid] = string.Empty;
			}
		}
		return result;
	}

	/// <summary>
	/// The width is 2 only for one font subtype, otherwise 1. A missing or unparsable map yields
	/// null, and DecodeTextTable treats that as undecodable.
	/// </summary>
	private static KeyValuePair<int, Dictionary<int, string>> GetDecoder(PropertyBag font, PdfReader reader)
	{
		if (font == null)
		{
			return new KeyValuePair<int, Dictionary<int, string>>(1, null);
		}
		NormalizedString subtype = ResolveValue(reader, font.Get(StringLookup.sfz(-1029433788))) as NormalizedString;
		int width = ((subtype != null && subtype.GetName() == StringLookup.sfz(-1029332355)) ? 2 : 1);
		Dictionary<int, string> map = null;
		PdfStreamObject toUnicode = ResolveValue(reader, font.Get(StringLookup.sfz(-1029433719))) as PdfStreamObject;
		if (toUnicode != null)
		{
			try
			{
				toUnicode.Decode();
				map = ResourceDecoder.CodeMapParser.ParseMap(toUnicode.GetRawBytes());
			}
			catch
			{
				map = null;
			}
		}
		return new KeyValuePair<int, Dictionary<int, string>>(width, map);
	}

	/// <summary>
	/// Each stream is processed once per visited map. A null result from RemoveEmptyMarkedContent keeps the original
	/// content.
	/// </summary>
	private static void StripImageMetadata(PdfStreamObject image, Dictionary<PdfStreamObject, bool> visited)
	{
		if (image == null || visited.ContainsKey(image))
		{
			return;
		}
		visited[image] = true;
		byte[] data;
		try
		{
			image.Decode();
			data = image.GetRawBytes();
		}
		catch
		{
			return;
		}
		byte[] rewritten = ComparisonTables.RemoveEmptyMarkedContent(data);
		if (rewritten != null)
		{
			image.SetData(rewritten);
		}
	}

	/// <summary>
	/// Picks the names to protect during filtering: images of one subtype always, and nested images
	/// only when CheckRecursiveType finds no match. Unreadable nested images are skipped. It
	/// returns null rather than an empty list when nothing qualifies.
	/// </summary>
	private static List<string> FilterNames(List<string> names, PropertyBag resources, PdfReader reader)
	{
		if (names == null || names.Count == 0 || resources == null)
		{
			return null;
		}
		PropertyBag xObjects = ResolveValue(reader, resources.Get(StringLookup.sfz(-1029361745))) as PropertyBag;
		if (xObjects == null)
		{
			return null;
		}
		List<string> result = null;
		Dictionary<string, bool> seen = new Dictionary<string, bool>();
		foreach (string name in names)
		{
			if (name == null || seen.ContainsKey(name))
			{
				continue;
			}
			seen[name] = true;
			PdfStreamObject child = ResolveValue(reader, xObjects.Get(name)) as PdfStreamObject;
			if (child == null)
			{
				continue;
			}
			NormalizedString subtype = ResolveValue(reader, child.Get(StringLookup.sfz(-1029433788))) as NormalizedString;
			bool include;
			if (subtype != null && subtype.GetName() == StringLookup.sfz(-1029332414))
			{
				include = true;
			}
			else
			{
				if (subtype == null || subtype.GetName() != StringLookup.sfz(-1029361699))
				{
					continue;
				}
				bool? marked = CheckRecursiveType(child, reader, new HashSet<PdfStreamObject>(new ReferenceComparer<PdfStreamObject>()), false);
				if (!marked.HasValue)
				{
					continue;
				}
				include = !marked.Value;
			}
			if (include)
			{
				if (result == null)
				{
					result = new List<string>();
				}
				result.Add(name);
			}
		}
		return result;
	}

	/// <summary>
	/// True when the stream or any nested image under it contains the chosen byte pattern. A null,
	/// repeated, or over-256 stream counts as false. Only an unreadable top stream returns null,
	/// because nested results go through GetValueOrDefault.
	/// </summary>
	private static bool? CheckRecursiveType(PdfStreamObject image, PdfReader reader, HashSet<PdfStreamObject> visited, bool markedContent)
	{
		if (image == null || !visited.Add(image) || visited.Count > 256)
		{
			return false;
		}
		byte[] data;
		try
		{
			image.Decode();
			data = image.GetRawBytes();
		}
		catch
		{
			return null;
		}
		if (markedContent ? HasMarkedContent(data) : HasBdcSequence(data))
		{
			return true;
		}
		PropertyBag resources = ResolveValue(reader, image.Get(StringLookup.sfz(-1029361722))) as PropertyBag;
		PropertyBag xObjects = ((resources != null) ? (ResolveValue(reader, resources.Get(StringLookup.sfz(-1029361745))) as PropertyBag) : null);
		if (xObjects == null)
		{
			return false;
		}
		foreach (NormalizedString key in new List<NormalizedString>(xObjects.GetKeys()))
		{
			PdfStreamObject child = ResolveValue(reader, xObjects[key]) as PdfStreamObject;
			NormalizedString subtype = ((child != null) ? (ResolveValue(reader, child.Get(StringLookup.sfz(-1029433788))) as NormalizedString) : null);
			if (subtype != null && subtype.GetName() == StringLookup.sfz(-1029361699) && CheckRecursiveType(child, reader, visited, markedContent).GetValueOrDefault())
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Looks for a fixed five-byte sequence followed by a delimiter or the end of data. The byte
	/// before it is not checked.
	/// </summary>
	private static bool HasMarkedContent(byte[] data)
	{
		if (data == null)
		{
			return false;
		}
		for (int i = 0; i + 4 < data.Length; i++)
		{
			if (data[i] == 47 && data[i + 1] == 77 && data[i + 2] == 67 && data[i + 3] == 73 && data[i + 4] == 68 && (i + 5 >= data.Length || IsDelimiter(data[i + 5])))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// For each nested image that holds marked content, the first use across the whole run keeps
	/// the original and is processed recursively. Later uses are redirected to a copy registered
	/// under a new unused name, and that copy is shared by repeated uses of the same name within
	/// this stream. The stream is then rewritten with the renames.
	/// </summary>
	private static void CloneImageReferences(PdfStreamObject image, PdfReader reader, HashSet<PdfStreamObject> processed, HashSet<PdfStreamObject> inProgress, Dictionary<PdfStreamObject, PdfStreamObject> copies)
	{
		if (image == null || !inProgress.Add(image) || inProgress.Count > 4096)
		{
			return;
		}
		byte[] data;
		try
		{
			image.Decode();
			data = image.GetRawBytes();
		}
		catch
		{
			return;
		}
		PropertyBag resources = ResolveValue(reader, image.Get(StringLookup.sfz(-1029361722))) as PropertyBag;
		PropertyBag xObjects = ((resources != null) ? (ResolveValue(reader, resources.Get(StringLookup.sfz(-1029361745))) as PropertyBag) : null);
		if (xObjects == null)
		{
			return;
		}
		List<ComparisonTables.RowKey> usages = ComparisonTables.FindXObjectUses(data);
		if (usages == null || usages.Count == 0)
		{
			return;
		}
		List<KeyValuePair<ComparisonTables.RowKey, string>> renames = new List<KeyValuePair<ComparisonTables.RowKey, string>>();
		Dictionary<string, string> newNames = new Dictionary<string, string>(StringComparer.Ordinal);
		foreach (ComparisonTables.RowKey usage in usages)
		{
			PdfStreamObject child = ResolveValue(reader, xObjects.Get(usage.Label)) as PdfStreamObject;
			NormalizedString subtype = ((child != null) ? (ResolveValue(reader, child.Get(StringLookup.sfz(-1029433788))) as NormalizedString) : null);
			if (subtype == null || subtype.GetName() != StringLookup.sfz(-1029361699))
			{
				continue;
			}
			if (!CheckRecursiveType(child, reader, new HashSet<PdfStreamObject>(new ReferenceComparer<PdfStreamObject>()), true).GetValueOrDefault())
			{
				continue;
			}
			if (processed.Add(child))
			{
				CloneImageReferences(child, reader, processed, inProgress, copies);
				continue;
			}
			if (!newNames.TryGetValue(usage.Label, out var newName))
			{
				PdfStreamObject copy = CloneImage(child, reader, copies, 0);
				if (copy == null)
				{
					continue;
				}
				// Keeps adding the suffix until the name is free, so an existing entry is never
				// overwritten.
				newName = usage.Label + StringLookup.sfz(-1029434923);
				while (xObjects.ContainsKey(new NormalizedString(newName)))
				{
					newName += StringLookup.sfz(-1029434923);
				}
				xObjects[newName] = new ItemWrapper(copy);
				newNames[usage.Label] = newName;
			}
			renames.Add(new KeyValuePair<ComparisonTables.RowKey, string>(usage, newName));
		}
		if (renames.Count > 0)
		{
			try
			{
				image.SetData(ComparisonTables.RenameXObjects(data, renames));
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Copies the dictionary and content, removes three entries including the number entry, and
	/// recursively copies nested images that hold marked content. Original resources are untouched
	/// because new resource dictionaries are made. The copy is cached before the recursion, so a
	/// cycle gets back the partial copy.
	/// </summary>
	private static PdfStreamObject CloneImage(PdfStreamObject image, PdfReader reader, Dictionary<PdfStreamObject, PdfStreamObject> copies, int depth)
	{
		if (copies.TryGetValue(image, out var existing))
		{
			return existing;
		}
		if (depth > 32)
		{
			return null;
		}
		byte[] data;
		try
		{
			image.Decode();
			data = image.GetRawBytes();
		}
		catch
		{
			return null;
		}
		PdfStreamObject copy = new PdfStreamObject(new PropertyBag((PropertyBag)image), ComparisonTables.RemoveMcids(data) ?? data);
		copy.Remove(StringLookup.sfz(-1029361954));
		copy.Remove(StringLookup.sfz(-1029361971));
		copy.Remove(StringLookup.sfz(-1029353001));
		copies[image] = copy;
		PropertyBag resources = ResolveValue(reader, image.Get(StringLookup.sfz(-1029361722))) as PropertyBag;
		PropertyBag xObjects = ((resources != null) ? (ResolveValue(reader, resources.Get(StringLookup.sfz(-1029361745))) as PropertyBag) : null);
		if (xObjects == null)
		{
			return copy;
		}
		PropertyBag newXObjects = null;
		foreach (NormalizedString key in new List<NormalizedString>(xObjects.GetKeys()))
		{
			PdfStreamObject child = ResolveValue(reader, xObjects[key]) as PdfStreamObject;
			NormalizedString subtype = ((child != null) ? (ResolveValue(reader, child.Get(StringLookup.sfz(-1029433788))) as NormalizedString) : null);
			if (subtype != null && subtype.GetName() == StringLookup.sfz(-1029361699) && CheckRecursiveType(child, reader, new HashSet<PdfStreamObject>(new ReferenceComparer<PdfStreamObject>()), true).GetValueOrDefault())
			{
				PdfStreamObject childCopy = CloneImage(child, reader, copies, depth + 1);
				if (childCopy != null)
				{
					if (newXObjects == null)
					{
						newXObjects = new PropertyBag(xObjects);
					}
					newXObjects[key] = new ItemWrapper(childCopy);
				}
			}
		}
		if (newXObjects != null)
		{
			PropertyBag newResources = new PropertyBag(resources);
			newResources.Set(StringLookup.sfz(-1029361745), newXObjects);
			copy.Set(StringLookup.sfz(-1029361722), newResources);
		}
		return copy;
	}

	/// <summary>
	/// Looks for a three-byte sequence whose middle byte may take either of two values, bounded by
	/// a delimiter or the data edge on both sides.
	/// </summary>
	private static bool HasBdcSequence(byte[] data)
	{
		if (data == null || data.Length < 3)
		{
			return false;
		}
		for (int i = 0; i + 2 < data.Length; i++)
		{
			if (data[i] != 66)
			{
				continue;
			}
			byte second = data[i + 1];
			byte third = data[i + 2];
			if ((second != 68 && second != 77) || third != 67)
			{
				continue;
			}
			bool startBounded = i == 0 || IsDelimiter(data[i - 1]);
			bool endBounded = i + 3 >= data.Length || IsDelimiter(data[i + 3]);
			if (startBounded && endBounded)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True for a fixed set of byte values.
	/// </summary>
	private static bool IsDelimiter(byte value)
	{
		if (value != 0 && value != 9 && value != 10 && value != 12 && value != 13 && value != 32 && value != 47 && value != 91 && value != 93 && value != 60 && value != 62 && value != 40 && value != 41 && value != 123)
		{
			return value == 125;
		}
		return true;
	}

	/// <summary>
	/// Pairs entries by identical name in both image dictionaries. Only the source image's subtype
	/// is checked. Each target image is taken once, and the walk follows nested resources to depth
	/// 8.
	/// </summary>
	private static void LinkResources(BuildContext context, PdfReader reader, PropertyBag sourceResources, PropertyBag targetResources, Dictionary<PdfStreamObject, bool> visited, int depth)
	{
		if (sourceResources == null || targetResources == null || depth > 8)
		{
			return;
		}
		PropertyBag sourceXObjects = ResolveValue(reader, sourceResources.Get(StringLookup.sfz(-1029361745))) as PropertyBag;
		PropertyBag targetXObjects = ResolveValue(reader, targetResources.Get(StringLookup.sfz(-1029361745))) as PropertyBag;
		if (sourceXObjects == null || targetXObjects == null)
		{
			return;
		}
		foreach (KeyValuePair<NormalizedString, NodeValue> entry in sourceXObjects.GetEntries())
		{
			if (entry.Key == null || entry.Key.GetName() == null)
			{
				continue;
			}
			PdfStreamObject sourceImage = ResolveValue(reader, entry.Value) as PdfStreamObject;
			PdfStreamObject targetImage = ResolveValue(reader, targetXObjects.Get(entry.Key.GetName())) as PdfStreamObject;
			if (sourceImage != null && targetImage != null && GetNameText(sourceImage.Get(StringLookup.sfz(-1029433788))) == StringLookup.sfz(-1029361699) && !visited.ContainsKey(targetImage))
			{
				visited[targetImage] = true;
				context.LinkedImages.Add(targetImage);
				if (!context.ImageReplacements.ContainsKey(sourceImage))
				{
					context.ImageReplacements[sourceImage] = targetImage;
				}
				LinkResources(context, reader, ResolveValue(reader, sourceImage.Get(StringLookup.sfz(-1029361722))) as PropertyBag, ResolveValue(reader, targetImage.Get(StringLookup.sfz(-1029361722))) as PropertyBag, visited, depth + 1);
			}
		}
	}

	/// <summary>
	/// Uses the reader when one is given, otherwise PdfReader.Resolve. Null stays null.
	/// </summary>
	private static NodeValue ResolveValue(PdfReader reader, NodeValue value)
	{
		if (value == null)
		{
			return null;
		}
		if (reader != null)
		{
			return reader.ResolveObject(value);
		}
		return PdfReader.Resolve(value);
	}

	/// <summary>
	/// Only an ItemWrapper is resolved through the reader. List items come back unresolved, and a
	/// value that is not a list comes back as given, not resolved.
	/// </summary>
	private static List<NodeValue> ResolveValues(PdfReader reader, NodeValue value)
	{
		List<NodeValue> result = new List<NodeValue>();
		if (value == null)
		{
			return result;
		}
		NodeValue resolved = value;
		if (value is ItemWrapper)
		{
			resolved = reader.ResolveObject(value);
		}
		if (resolved is ValueList list)
		{
			for (int i = 0; i < list.Count(); i++)
			{
				result.Add(list[i]);
			}
		}
		else
		{
			result.Add(value);
		}
		return result;
	}

	/// <summary>
	/// Writes a new text or name object, so the output does not share the source instance. Other
	/// value types are skipped.
	/// </summary>
	private static void CopyStringProperty(PdfReader reader, PropertyBag source, PropertyBag target, string key)
	{
		NodeValue value = source.Get(key);
		if (value == null)
		{
			return;
		}
		NodeValue resolved = ResolveValue(reader, value);
		if (resolved is EncodedText text)
		{
			target[key] = new EncodedText(text.GetText());
		}
		else if (resolved is NormalizedString name)
		{
			target[key] = new NormalizedString(name.GetName());
		}
	}

	private static string GetNameText(NodeValue value)
	{
		return (value as NormalizedString)?.GetName();
	}

	private void ResetHeadingLevels(PropertyBag node, int[] levels)
	{
		AdjustHeadingLevels(node, levels, null);
	}

	/// <summary>
	/// Walks the tree in pre-order. A heading deeper than the last level plus one is lowered to
	/// that level when filter allows it. levels[0] always takes the resulting level. For example,
	/// H1, H4, H2 becomes H1, H2, H2.
	/// </summary>
	internal static void AdjustHeadingLevels(PropertyBag node, int[] levels, Predicate<PropertyBag> filter)
	{
		if (node == null)
		{
			return;
		}
		NormalizedString kind = node.Get(StringLookup.sfz(-1029426928)) as NormalizedString;
		if (kind != null && kind.GetName() != null && kind.GetName().Length == 2 && kind.GetName()[0] == 'H' && kind.GetName()[1] >= '1' && kind.GetName()[1] <= '6')
		{
			int level = kind.GetName()[1] - 48;
			if (level > levels[0] + 1)
			{
				if (filter == null || filter(node))
				{
					level = levels[0] + 1;
					node[StringLookup.sfz(-1029426928)] = new NormalizedString(StringLookup.sfz(-1029438748) + level.ToString());
				}
			}
			levels[0] = level;
		}
		NodeValue kids = node.Get(StringLookup.sfz(-1029435931));
		// A referenced kid list is followed, and only children that have a kind are visited.
		if (kids is ItemWrapper wrapper && wrapper.GetValue() is ValueList)
		{
			kids = wrapper.GetValue();
		}
		if (kids is ValueList list)
		{
			for (int i = 0; i < list.Count(); i++)
			{
				PropertyBag child = AsNode(list[i]);
				if (child != null && child.Get(StringLookup.sfz(-1029426928)) is NormalizedString)
				{
					AdjustHeadingLevels(child, levels, filter);
				}
			}
			return;
		}
		if (kids != null)
		{
			PropertyBag single = AsNode(kids);
			if (single != null && single.Get(StringLookup.sfz(-1029426928)) is NormalizedString)
			{
				AdjustHeadingLevels(single, levels, filter);
			}
		}
	}

	private static PropertyBag AsNode(NodeValue value)
	{
		if (value is ItemWrapper wrapper)
		{
			return wrapper.GetValue() as PropertyBag;
		}
		return value as PropertyBag;
	}

	/// <summary>
	/// Duplicate names are harmless, because each one simply sets the same key.
	/// </summary>
	private static Dictionary<string, bool> BuildReservedNames()
	{
		string[] names = new string[]
		{
			StringLookup.sfz(-1029349482),
			StringLookup.sfz(-1029329236),
			StringLookup.sfz(-1029304795),
			StringLookup.sfz(-1029329473),
			StringLookup.sfz(-1029329228),
			StringLookup.sfz(-1029304744),
			StringLookup.sfz(-1029329326),
			StringLookup.sfz(-1029350561),
			StringLookup.sfz(-1029304785),
			StringLookup.sfz(-1029323527),
			StringLookup.sfz(-1029329173),
			StringLookup.sfz(-1029305038),
			StringLookup.sfz(-1029426299),
			StringLookup.sfz(-1029438748),
			StringLookup.sfz(-1029329637),
			StringLookup.sfz(-1029329662),
			StringLookup.sfz(-1029329651),
			StringLookup.sfz(-1029329612),
			StringLookup.sfz(-1029329601),
			StringLookup.sfz(-1029329626),
			StringLookup.sfz(-1029436472),
			StringLookup.sfz(-1029329330),
			StringLookup.sfz(-1029329381),
			StringLookup.sfz(-1029329403),
			StringLookup.sfz(-1029329417),
			StringLookup.sfz(-1029329561),
			StringLookup.sfz(-1029329203),
			StringLookup.sfz(-1029332431),
			StringLookup.sfz(-1029329437),
			StringLookup.sfz(-1029329461),
			StringLookup.sfz(-1029329425),
			StringLookup.sfz(-1029329359),
			StringLookup.sfz(-1029305056),
			StringLookup.sfz(-1029316049),
			StringLookup.sfz(-1029301388),
			StringLookup.sfz(-1029305044),
			StringLookup.sfz(-1029329350),
			StringLookup.sfz(-1029352849),
			StringLookup.sfz(-1029353167),
			StringLookup.sfz(-1029329496),
			StringLookup.sfz(-1029329576),
			StringLookup.sfz(-1029329597),
			StringLookup.sfz(-1029329547),
			StringLookup.sfz(-1029329784),
			StringLookup.sfz(-1029329590),
			StringLookup.sfz(-1029329540),
			StringLookup.sfz(-1029329369),
			StringLookup.sfz(-1029329344),
			StringLookup.sfz(-1029361699)
		};
		Dictionary<string, bool> dictionary = new Dictionary<string, bool>();
		foreach (string key in names)
		{
			dictionary[key] = true;
		}
		return dictionary;
	}

	internal static bool IsReservedName(string name)
	{
		if (name != null)
		{
			return ReservedNames.ContainsKey(name);
		}
		return false;
	}

	private static string LookupAlias(BuildContext context, string name)
	{
		Dictionary<string, string> aliases = context?.Aliases;
		return ResolveAlias(aliases, name);
	}

	/// <summary>
	/// Follows aliases for up to 8 hops, stopping at a reserved name, an unmapped name, or a name
	/// mapped to itself. A loop a to b to a ends after 8 hops. A reserved result is returned as it
	/// is, ten listed names are canonicalized, and anything else is returned unchanged.
	/// </summary>
	internal static string ResolveAlias(Dictionary<string, string> aliases, string name)
	{
		if (name == null)
		{
			return null;
		}
		for (int i = 0; i < 8 && !IsReservedName(name); i++)
		{
			if (aliases == null || !aliases.TryGetValue(name, out var mapped) || mapped == name)
			{
				break;
			}
			name = mapped;
		}
		if (IsReservedName(name))
		{
			return name;
		}
		if (name == StringLookup.sfz(-1029304995) || name == StringLookup.sfz(-1029305013) || name == StringLookup.sfz(-1029304978) || name == StringLookup.sfz(-1029304989) || name == StringLookup.sfz(-1029305160) || name == StringLookup.sfz(-1029305210) || name == StringLookup.sfz(-1029305167) || name == StringLookup.sfz(-1029329441) || name == StringLookup.sfz(-1029304967) || name == StringLookup.sfz(-1029305187))
		{
			return GetCanonicalName(name);
		}
		return name;
	}

	/// <summary>
	/// A fixed table from the listed names to reserved ones. Null and every other name get the same
	/// default.
	/// </summary>
	internal static string GetCanonicalName(string name)
	{
		if (name == null)
		{
			return StringLookup.sfz(-1029329359);
		}
		if (name == StringLookup.sfz(-1029304995))
		{
			return StringLookup.sfz(-1029304795);
		}
		if (name == StringLookup.sfz(-1029304989) || name == StringLookup.sfz(-1029304978) || name == StringLookup.sfz(-1029304967) || name == StringLookup.sfz(-1029329441) || name == StringLookup.sfz(-1029305187) || name == StringLookup.sfz(-1029305013))
		{
			return StringLookup.sfz(-1029329473);
		}
		if (name == StringLookup.sfz(-1029305210))
		{
			return StringLookup.sfz(-1029436472);
		}
		if (name == StringLookup.sfz(-1029305167))
		{
			return StringLookup.sfz(-1029329381);
		}
		if (name == StringLookup.sfz(-1029305160))
		{
			return StringLookup.sfz(-1029329403);
		}
		return StringLookup.sfz(-1029329359);
	}

	/// <summary>
	/// Resolves references and makes deep copies of dictionaries and lists. Streams are kept out of
	/// the dictionary branch and returned as the same object, as are scalars.
	/// </summary>
	private static NodeValue CloneValue(PdfReader reader, NodeValue value)
	{
		if (value == null)
		{
			return null;
		}
		value = ResolveValue(reader, value);
		if (!(value is PdfStreamObject))
		{
			if (value is PropertyBag dictionary)
			{
				PropertyBag copy = new PropertyBag();
				foreach (KeyValuePair<NormalizedString, NodeValue> entry in dictionary.GetEntries())
				{
					copy[entry.Key.GetName()] = CloneValue(reader, entry.Value);
				}
				return copy;
			}
		}
		if (value is ValueList list)
		{
			ValueList copy = new ValueList();
			for (int i = 0; i < list.Count(); i++)
			{
				copy.Add(CloneValue(reader, list[i]));
			}
			return copy;
		}
		return value;
	}
}
