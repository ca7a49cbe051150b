/*
 * Reads an element tree from a document into BrushBase objects, and later writes BrushBase trees
 * back into a document's dictionaries. The first ApplyLayout walks the form bag found under
 * GetRoot(). It keeps only bindings whose page is listed in the SourceEntry list and stamps each
 * bound content stream with a GUID text. The second ApplyLayout finds those stamped streams in
 * page resources and rebuilds elements through BuildValueNode, which shares one BuildContext for
 * the whole call. It then patches unlinked slots in stream data and appends one list of owner
 * references per stream to a number list under the form. The id written by EnsureGuid is the only
 * link between the two passes, so rebuilding binds nothing unless the stamped streams are
 * reachable from the target pages' resources.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal static partial class ElementExpander
{
    /// <summary>
    /// Returns null when an input is missing, when no entry maps to a usable page, or when the
    /// built root fails agmp(). Otherwise it returns one root of a fixed kind whose Renames hold
    /// the form's name map and whose Children hold the converted top-level elements.
    /// </summary>
    public static LayoutNode ApplyLayout(LoadedPdfDocument document, IList<SourceEntry> entries)
    {
        if (document == null || entries == null || entries.Count == 0)
            return null;
        if (document.GetRoot() == null)
            return null;
        // Everything captured below, both the name map and the element children, is read from this
        // one form bag.
        PropertyBag form = Unwrap(document.GetRoot().Get(StringLookup.sfz(-1029363490))) as PropertyBag;
        if (form == null)
            return null;
        // Keyed by page bag identity, so two pages with equal contents stay separate. Entries with
        // a negative or out-of-range PageIndex, or whose page has no GetRoot() bag, are dropped. When
        // two entries name the same page, the later entry wins.
        Dictionary<PropertyBag, SourceEntry> entriesByPage = new Dictionary<PropertyBag, SourceEntry>(new IdentityComparer());
        foreach (SourceEntry entry in entries)
        {
            if (entry.PageIndex < 0)
                continue;
            if (entry.PageIndex < document.GetPages().GetCount())
            {
                PageSession page = document.GetPages()[entry.PageIndex] as PageSession;
                if (page == null)
                    continue;
                if (page.GetRoot() != null)
                    entriesByPage[page.GetRoot()] = entry;
            }
        }
        if (entriesByPage.Count == 0)
            return null;
        // This root kind is the same constant the rebuild pass uses for its new top-level elements
        // and as the first parent kind passed to BuildValueNode.
        LayoutNode root = new LayoutNode()
        {
            Kind = StringLookup.sfz(-1029329228),
            Renames = new Dictionary<string, string>()
        };
        // Only pairs whose value reads as a name are copied into Renames; values of other types
        // are skipped.
        PropertyBag names = Unwrap(form.Get(StringLookup.sfz(-1029329218))) as PropertyBag;
        if (names != null)
        {
            foreach (NormalizedString key in names.GetKeys())
            {
                string value = ReadName(names[key]);
                if (key.GetName() != null && value != null)
                    root.Renames[key.GetName()] = value;
            }
        }
        // ChildValues may have unwrapped one level, so when the form has a single wrapper child
        // these are that wrapper's children, each built starting at depth 0.
        foreach (NodeValue child in ChildValues(form))
        {
            LayoutNode node = BuildNode(Unwrap(child) as PropertyBag, entriesByPage, 0);
            if (node != null)
                root.Children.Add(node);
        }
        if (!root.agmp())
            return null;
        return root;
    }

    /// <summary>
    /// Returns the bag's children as a list. The exception is a bag with exactly one child whose
    /// kind equals one of two constants: then that child's own children are returned. Only one
    /// level is unwrapped, and FindSingleChildRecord tests the same two kinds so both passes work
    /// at the same level.
    /// </summary>
    private static IEnumerable<NodeValue> ChildValues(PropertyBag bag)
    {
        List<NodeValue> values = new List<NodeValue>();
        foreach (NodeValue value in EnumerateChildren(bag))
            values.Add(value);
        if (values.Count == 1)
        {
            PropertyBag single = Unwrap(values[0]) as PropertyBag;
            string kind = single != null ? ReadName(single.Get(StringLookup.sfz(-1029426928))) : null;
            if (kind == StringLookup.sfz(-1029349482) || kind == StringLookup.sfz(-1029329236))
            {
                List<NodeValue> inner = new List<NodeValue>();
                foreach (NodeValue value in EnumerateChildren(single))
                    inner.Add(value);
                return inner;
            }
        }
        return values;
    }

    /// <summary>
    /// Converts one element bag into a BrushBase. Recursion stops past depth 64, and any deeper
    /// subtree is dropped. Numeric children become bindings on the element's own page, reference
    /// bags become bindings with their own page, slot and stream, bags of one excluded type are
    /// ignored, and any other bag that has a kind is recursed into.
    /// </summary>
    private static LayoutNode BuildNode(PropertyBag bag, Dictionary<PropertyBag, SourceEntry> entriesByPage, int depth)
    {
        if (bag == null || depth > 64)
            return null;
        string kind = ReadName(bag.Get(StringLookup.sfz(-1029426928)));
        // A bag with no name-valued kind is not treated as an element, so it and everything below
        // it are skipped.
        if (kind == null)
            return null;
        LayoutNode node = new LayoutNode();
        node.Kind = kind;
        node.Name = ReadText(bag.Get(StringLookup.sfz(-1029352985)));
        node.SecondaryName = ReadText(bag.Get(StringLookup.sfz(-1029328435)));
        // ExtraValue is a fresh copy built by CloneValue, so later changes to the source bag do
        // not reach it.
        node.ExtraValue = CloneValue(bag.Get(StringLookup.sfz(-1029434923)), 0);
        // This page is the default for numeric children and for reference children that carry no
        // page of their own.
        PropertyBag page = Unwrap(bag.Get(StringLookup.sfz(-1029353064))) as PropertyBag;
        foreach (NodeValue raw in EnumerateChildren(bag))
        {
            NodeValue child = Unwrap(raw);
            NumericValue number = child as NumericValue;
            if (number != null)
            {
                // ToSingle() returns a float, and the cast truncates it: 3.0 becomes slot 3.
                AddBinding(node, entriesByPage, page, (int)number.ToSingle(), null);
            }
            else
            {
                PropertyBag childBag = child as PropertyBag;
                if (childBag != null)
                {
                    // This type value is the same one BuildValueNode writes on the reference bags
                    // it creates, so captured references and rebuilt ones share a shape.
                    string type = ReadName(childBag.Get(StringLookup.sfz(-1029353013)));
                    if (type == StringLookup.sfz(-1029329191))
                    {
                        // A reference with no slot number binds slot 0. Its stream is passed along
                        // so AddBinding can translate it through the entry's Mapping.
                        PropertyBag childPage = Unwrap(childBag.Get(StringLookup.sfz(-1029353064))) as PropertyBag ?? page;
                        NumericValue slot = Unwrap(childBag.Get(StringLookup.sfz(-1029328309))) as NumericValue;
                        AddBinding(node, entriesByPage, childPage, slot != null ? (int)slot.ToSingle() : 0, Unwrap(childBag.Get(StringLookup.sfz(-1029329213))) as PdfStreamObject);
                    }
                    else if (type != StringLookup.sfz(-1029353155) && childBag.Get(StringLookup.sfz(-1029426928)) != null)
                    {
                        LayoutNode childNode = BuildNode(childBag, entriesByPage, depth + 1);
                        if (childNode != null)
                            node.Children.Add(childNode);
                    }
                }
            }
        }
        // Nodes that fail agmp() are still kept when their kind is one of two constants;
        // BuildValueNode lets the same two kinds through with no content.
        if (node.agmp() || kind == StringLookup.sfz(-1029332431) || kind == StringLookup.sfz(-1029329203))
            return node;
        return null;
    }

    /// <summary>
    /// Drops the binding silently when the page is not one of the selected entries. The stream is
    /// looked up in the entry's Mapping, and the entry's own Stream is used when the stream is
    /// absent, unmapped, or mapped to something that is not a PdfStreamObject. With neither, the
    /// binding is dropped. SourceOrdinal records the entry's Ordinal, which the rebuild pass later
    /// uses as a page index.
    /// </summary>
    private static void AddBinding(LayoutNode node, Dictionary<PropertyBag, SourceEntry> entriesByPage, PropertyBag page, int slotIndex, PdfStreamObject stream)
    {
        SourceEntry entry;
        if (page == null || !entriesByPage.TryGetValue(page, out entry))
            return;
        PdfStreamObject target = null;
        if (stream != null)
        {
            object mapped;
            if (entry.Mapping != null && entry.Mapping.TryGetValue(stream, out mapped))
                target = mapped as PdfStreamObject;
        }
        if (target == null)
            target = entry.Stream;
        if (target == null)
            return;
        node.Bindings.Add(new NodeBinding()
        {
            SlotIndex = slotIndex,
            StreamId = EnsureGuid(target),
            SourceOrdinal = entry.Ordinal
        });
    }

    /// <summary>
    /// Reuses an id the stream already holds, so a stream bound many times or captured twice keeps
    /// one id. Otherwise it stores a new GUID text under that key, changing the source stream in
    /// place.
    /// </summary>
    private static string EnsureGuid(PdfStreamObject stream)
    {
        EncodedText id = Unwrap(stream.Get(StringLookup.sfz(-1029329164))) as EncodedText;
        if (id != null)
            return id.GetText();
        string value = Guid.NewGuid().ToString(StringLookup.sfz(-1029436983));
        ((PropertyBag)stream)[StringLookup.sfz(-1029329164)] = new EncodedText(value);
        return value;
    }

    /// <summary>
    /// Returns the number of direct children attached under new top-level elements. It returns 0
    /// when an input is missing, when no stamped stream is found, or when no node produced a child.
    /// In that last case, names may already have been added to the form's name map.
    /// </summary>
    public static int ApplyLayout(LoadedPdfDocument document, IList<LayoutNode> nodes)
    {
        ContextHolder holder = new ContextHolder();
        if (document == null || nodes == null || nodes.Count == 0)
            return 0;
        if (document.GetRoot() == null)
            return 0;
        PropertyBag form = Unwrap(document.GetRoot().Get(StringLookup.sfz(-1029363490))) as PropertyBag;
        if (form == null)
            return 0;
        // Bindings resolve only through the ids EnsureGuid stored, so with none present nothing
        // could be linked.
        Dictionary<string, PdfStreamObject> typesByName = CollectTypes(document);
        if (typesByName.Count == 0)
            return 0;
        // When the form has a single child of the two unwrappable kinds, new elements go under
        // that child, the same level ChildValues read from. Otherwise they go directly under the
        // form.
        PropertyBag root = FindSingleChildRecord(form);
        if (root == null)
            root = form;
        ItemWrapper rootRef = new ItemWrapper((NodeValue)root);
        // These three maps are keyed by stream identity and filled across all nodes. SlotRefs
        // holds the owning element per slot, SkipFlags caches per-stream flags read once, and
        // PendingIndexes collects slots that are left unlinked and patched in stream data
        // afterwards.
        Dictionary<PdfStreamObject, Dictionary<int, ItemWrapper>> slotRefs = new Dictionary<PdfStreamObject, Dictionary<int, ItemWrapper>>(new IdentityComparer());
        Dictionary<PdfStreamObject, Dictionary<int, bool>> skipFlags = new Dictionary<PdfStreamObject, Dictionary<int, bool>>(new IdentityComparer());
        Dictionary<PdfStreamObject, List<int>> pendingIndexes = new Dictionary<PdfStreamObject, List<int>>(new IdentityComparer());
        holder.Context = new BuildContext()
        {
            Source = document,
            TypesByName = typesByName,
            SlotRefs = slotRefs,
            SkipFlags = skipFlags,
            PendingIndexes = pendingIndexes
        };
        int count = 0;
        foreach (LayoutNode node in nodes)
        {
            if (node == null)
                continue;
            // Each new top-level element copies the root's value under this key, if it has one.
            // The same value reaches descendants of primitive kinds through the context.
            NodeValue defaultValue = root.Get(StringLookup.sfz(-1029353149));
            PropertyBag element = new PropertyBag();
            element[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029352972));
            element[StringLookup.sfz(-1029426928)] = new NormalizedString(StringLookup.sfz(-1029329228));
            element[StringLookup.sfz(-1029426299)] = rootRef;
            if (defaultValue != null)
                element[StringLookup.sfz(-1029353149)] = defaultValue;
            ItemWrapper elementRef = new ItemWrapper((NodeValue)element);
            // These context fields are overwritten for every node, so each node's Renames and
            // default value apply only to its own subtree. Names and CreatedNodes keep growing
            // across all nodes of the call.
            holder.Context.DefaultValue = defaultValue;
            holder.Context.Renames = node.Renames ?? new Dictionary<string, string>();
            List<NodeValue> values = new List<NodeValue>();
            foreach (LayoutNode child in node.Children)
            {
                ItemWrapper childRef = BuildValueNode(child, elementRef, StringLookup.sfz(-1029329228), holder.Context);
                if (childRef != (ItemWrapper)null)
                    values.Add(childRef);
            }
            holder.Context.CreatedNodes.Add(element);
            // Registers every kind used so far in the form's name map, mapped through this node's
            // Renames.
            AddMissingNames(form, node.Renames, holder.Context.Names);
            // Only an element with children is given a list and appended to the root. The count
            // grows by its direct children, not by all of its descendants.
            if (values.Count != 0)
            {
                ValueList list = new ValueList();
                foreach (NodeValue value in values)
                    list.Add(value);
                element[StringLookup.sfz(-1029435931)] = list;
                // The flag is true when root is the unwrapped child, so a list created there is
                // stored inline. For the form itself it is false, so the list is stored behind an
                // ItemWrapper.
                AppendValues(root, new List<NodeValue>() { elementRef }, !ReferenceEquals(root, form));
                count += values.Count;
            }
        }
        if (count == 0)
            return 0;
        // Runs only after every element exists. The predicate is holder.aglv, bound to the holder
        // that carries the finished context.
        DocumentBuilder.AdjustHeadingLevels(form, new int[1], new Predicate<PropertyBag>(holder.aglv));
        // For each stream with unlinked slots, its bytes and the collected slot indexes are passed
        // to ComparisonTables.RemoveMarkedContentMarkers, and a non-null result replaces the stream data. A stream whose
        // bytes cannot be read is left as it is.
        foreach (KeyValuePair<PdfStreamObject, List<int>> pending in pendingIndexes)
        {
            byte[] data;
            try
            {
                pending.Key.Decode();
                data = pending.Key.GetRawBytes();
            }
            catch
            {
                continue;
            }
            byte[] updated = ComparisonTables.RemoveMarkedContentMarkers(data, pending.Value);
            if (updated != null)
                pending.Key.SetData(updated);
        }
        Dictionary<PdfStreamObject, bool> scanned = new Dictionary<PdfStreamObject, bool>(new IdentityComparer());
        foreach (PdfStreamObject stream in slotRefs.Keys)
            DocumentBuilder.ScanImage(stream, scanned);
        // Must run last, because it reads SlotRefs only after every node has been built and then
        // gives each stream its key.
        AppendMethodSlots(form, slotRefs);
        return count;
    }

    /// <summary>
    /// Builds the element bag for one BrushBase under parentRef and returns a reference to it. It
    /// returns null when the element ends with no content and its kind is not one of the two
    /// allowed to be empty. The kind may first be rewritten based on the parent's resolved kind and
    /// on the node's children, and some rewrites change the BrushBase tree passed in.
    /// </summary>
    private static ItemWrapper BuildValueNode(LayoutNode node, ItemWrapper parentRef, string parentKind, BuildContext context)
    {
        if (node == null)
            return null;
        PropertyBag element = new PropertyBag();
        ItemWrapper elementRef = new ItemWrapper((NodeValue)element);
        element[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029352972));
        // Parent kinds are compared after ResolveAlias with this node's Renames, so a renamed kind
        // is judged by the name it maps to.
        string resolvedParent = DocumentBuilder.ResolveAlias(context.Renames, parentKind);
        string kind = node.Kind;
        // A pass-through node becomes a real element only when its resolved parent passes both
        // IsBuiltInTypeName and IsSystemTypeName and bindings exist in it or its pass-through
        // descendants. It takes the root kind when some child resolves to a known kind, and the
        // other kind otherwise.
        if (kind == StringLookup.sfz(-1029329173))
        {
            if (DocumentBuilder.IsBuiltInTypeName(resolvedParent) && DocumentBuilder.IsSystemTypeName(resolvedParent) && HasBindings(node, 0))
                kind = ReferencesType(node, context.Renames, 0) ? StringLookup.sfz(-1029329228) : StringLookup.sfz(-1029426299);
        }
        // Two parent-dependent rewrites that lead to the same kind: one kind placed directly under
        // a given parent, and another kind nested directly under itself.
        if (kind == StringLookup.sfz(-1029329381) && resolvedParent == StringLookup.sfz(-1029329403))
            kind = StringLookup.sfz(-1029329359);
        if (kind == StringLookup.sfz(-1029329350) && resolvedParent == StringLookup.sfz(-1029329350))
            kind = StringLookup.sfz(-1029329359);
        // For an unnamed node of this kind that contains a child of it or of a related kind,
        // exactly one same-kind child is merged into the node. Otherwise the node takes the root
        // kind and every related-kind child found is renamed. Both branches change the caller's
        // BrushBase tree.
        if (kind == StringLookup.sfz(-1029329369) && string.IsNullOrEmpty(node.Name) && string.IsNullOrEmpty(node.SecondaryName) && HasRequiredChild(node, 0))
        {
            List<LayoutNode> found = new List<LayoutNode>();
            CollectByKind(node, StringLookup.sfz(-1029329369), found, 0);
            if (found.Count == 1)
            {
                CopyFrom(node, found[0]);
            }
            else
            {
                kind = StringLookup.sfz(-1029329228);
                List<LayoutNode> items = new List<LayoutNode>();
                CollectByKind(node, StringLookup.sfz(-1029329326), items, 0);
                foreach (LayoutNode item in items)
                    item.Kind = StringLookup.sfz(-1029426299);
            }
        }
        // A pass-through node hands its own parent's kind down, so its children resolve as if they
        // sat directly under that parent. Any other node hands down its possibly rewritten kind.
        string childKind = kind == StringLookup.sfz(-1029329173) ? parentKind : kind;
        string resolvedKind = DocumentBuilder.ResolveAlias(context.Renames, childKind);
        element[StringLookup.sfz(-1029426928)] = new NormalizedString(kind);
        element[StringLookup.sfz(-1029426299)] = parentRef;
        // Names collects every kind written, and AddMissingNames later adds these to the form's
        // name map.
        context.Names.Add(kind);
        context.CreatedNodes.Add(element);
        // Only kinds that IsPrimitiveName accepts receive the default value.
        if (context.DefaultValue != null && IsPrimitiveName(kind))
            element[StringLookup.sfz(-1029353149)] = context.DefaultValue;
        if (!string.IsNullOrEmpty(node.Name))
            element[StringLookup.sfz(-1029352985)] = new EncodedText(node.Name);
        if (!string.IsNullOrEmpty(node.SecondaryName))
            element[StringLookup.sfz(-1029328435)] = new EncodedText(node.SecondaryName);
        // Elements of these two kinds always get a text under the Name key. When the node has
        // neither name, a constant text is used, and for one of the kinds that text is the kind
        // itself.
        if (kind == StringLookup.sfz(-1029329369) || kind == StringLookup.sfz(-1029329344))
        {
            if (string.IsNullOrEmpty(node.Name) && string.IsNullOrEmpty(node.SecondaryName))
                element[StringLookup.sfz(-1029352985)] = new EncodedText(kind == StringLookup.sfz(-1029329344) ? StringLookup.sfz(-1029329344) : StringLookup.sfz(-1029332414));
        }
        // Tests node.Kind rather than the rewritten kind, and reorganises the node in place before
        // its bindings and children are read below.
        if (node.Kind == StringLookup.sfz(-1029329330))
            GroupTopLevel(node);
        // When this kind has a given kind among its children or grandchildren, a fixed attribute
        // bag replaces any copied ExtraValue.
        if (node.Kind == StringLookup.sfz(-1029436472) && HasNestedGroup(node))
        {
            PropertyBag attributes = new PropertyBag();
            attributes[StringLookup.sfz(-1029437410)] = new NormalizedString(StringLookup.sfz(-1029329287));
            attributes[StringLookup.sfz(-1029329310)] = new NormalizedString(StringLookup.sfz(-1029329514));
            element[StringLookup.sfz(-1029434923)] = attributes;
        }
        else if (node.ExtraValue != null)
        {
            element[StringLookup.sfz(-1029434923)] = CloneValue(node.ExtraValue, 0);
        }
        // How bindings are placed depends on the resolved kind. Built-in kinds consult the skip
        // flags, and kinds that are also system kinds put their references inside one extra
        // wrapper element instead of on this element.
        bool builtIn = DocumentBuilder.IsBuiltInTypeName(resolvedKind);
        bool wrapContent = builtIn && DocumentBuilder.IsSystemTypeName(resolvedKind);
        PropertyBag wrapper = null;
        ItemWrapper wrapperRef = null;
        List<NodeValue> values = new List<NodeValue>();
        List<NodeValue> wrappedValues = new List<NodeValue>();
        foreach (NodeBinding binding in node.Bindings)
        {
            PdfStreamObject stream;
            // Bindings whose id has no stream in this document, or whose SourceOrdinal is not a
            // valid page index here, are dropped.
            if (binding.StreamId == null || !context.TypesByName.TryGetValue(binding.StreamId, out stream))
                continue;
            PropertyBag record = GetRecordAt(context.Source, binding.SourceOrdinal);
            if (record == null)
                continue;
            // A slot flagged false is not linked. Its index is queued so ApplyLayout can patch the
            // stream data after the walk.
            if (builtIn && IsSkipped(context.SkipFlags, stream, binding.SlotIndex))
            {
                List<int> indexes;
                if (!context.PendingIndexes.TryGetValue(stream, out indexes))
                {
                    indexes = new List<int>();
                    context.PendingIndexes[stream] = indexes;
                }
                indexes.Add(binding.SlotIndex);
            }
            else
            {
                PropertyBag owner = element;
                ItemWrapper ownerRef = elementRef;
                List<NodeValue> target = values;
                if (wrapContent)
                {
                    // The wrapper is created on the first linked binding and shared by all later
                    // bindings of this element, with this element as its parent.
                    if (wrapper == null)
                    {
                        wrapper = new PropertyBag();
                        wrapper[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029352972));
                        wrapper[StringLookup.sfz(-1029426928)] = new NormalizedString(StringLookup.sfz(-1029426299));
                        wrapper[StringLookup.sfz(-1029426299)] = elementRef;
                        if (context.DefaultValue != null)
                            wrapper[StringLookup.sfz(-1029353149)] = context.DefaultValue;
                        wrapperRef = new ItemWrapper((NodeValue)wrapper);
                        context.Names.Add(StringLookup.sfz(-1029426299));
                        context.CreatedNodes.Add(wrapper);
                    }
                    owner = wrapper;
                    ownerRef = wrapperRef;
                    target = wrappedValues;
                }
                // Each reference bag records page, stream and slot. The first record seen also
                // becomes the owner's page when the owner has none.
                PropertyBag reference = new PropertyBag();
                reference[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029329191));
                reference[StringLookup.sfz(-1029353064)] = new ItemWrapper((NodeValue)record);
                reference[StringLookup.sfz(-1029329213)] = new ItemWrapper((NodeValue)stream);
                reference[StringLookup.sfz(-1029328309)] = new NumericValue(binding.SlotIndex);
                target.Add(reference);
                if (owner.Get(StringLookup.sfz(-1029353064)) == null)
                    owner[StringLookup.sfz(-1029353064)] = new ItemWrapper((NodeValue)record);
                Dictionary<int, ItemWrapper> refs;
                if (!context.SlotRefs.TryGetValue(stream, out refs))
                {
                    refs = new Dictionary<int, ItemWrapper>();
                    context.SlotRefs[stream] = refs;
                }
                // The slot maps to the bag that owns the reference, which is the wrapper when
                // wrapping. A later binding to the same stream and slot overwrites the earlier
                // owner.
                refs[binding.SlotIndex] = ownerRef;
            }
        }
        // The wrapper is added only when it received references, and it comes first, ahead of the
        // child elements.
        if (wrapper != null && wrappedValues.Count > 0)
        {
            wrapper[StringLookup.sfz(-1029435931)] = Combine(wrappedValues);
            values.Add(wrapperRef);
        }
        foreach (LayoutNode child in node.Children)
        {
            ItemWrapper childRef = BuildValueNode(child, elementRef, childKind, context);
            if (childRef != (ItemWrapper)null)
                values.Add(childRef);
        }
        // Empty elements are discarded except for two kinds, which get an empty list. A discarded
        // bag has still been added to Names and CreatedNodes.
        if (values.Count == 0 && kind != StringLookup.sfz(-1029332431) && kind != StringLookup.sfz(-1029329203))
            return null;
        NodeValue content;
        if (values.Count != 0)
            content = Combine(values);
        else
            content = new ValueList();
        element[StringLookup.sfz(-1029435931)] = content;
        return elementRef;
    }

    /// <summary>
    /// A single value is stored bare and several are stored as a list, so readers of this key must
    /// accept either shape.
    /// </summary>
    private static NodeValue Combine(List<NodeValue> values)
    {
        if (values.Count == 1)
            return values[0];
        ValueList list = new ValueList();
        foreach (NodeValue value in values)
            list.Add(value);
        return list;
    }

    /// <summary>
    /// Looks only through the node and its pass-through descendants; bindings under any other kind
    /// do not count, and nesting deeper than 16 counts as none.
    /// </summary>
    private static bool HasBindings(LayoutNode node, int depth)
    {
        if (node == null || depth > 16)
            return false;
        if (node.Bindings.Count > 0)
            return true;
        foreach (LayoutNode child in node.Children)
        {
            if (child.Kind != StringLookup.sfz(-1029329173))
                continue;
            if (HasBindings(child, depth + 1))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Collects matching children, searching through pass-through children down to depth 8. It
    /// never descends into a match or into other kinds, so found holds only the nearest matches.
    /// </summary>
    private static void CollectByKind(LayoutNode node, string kind, List<LayoutNode> found, int depth)
    {
        if (node == null || depth > 8)
            return;
        foreach (LayoutNode child in node.Children)
        {
            if (child.Kind == kind)
            {
                found.Add(child);
                continue;
            }
            if (child.Kind == StringLookup.sfz(-1029329173))
                CollectByKind(child, kind, found, depth + 1);
        }
    }

    /// <summary>
    /// Copies both names, overwriting even with null, and appends the source's bindings. It then
    /// puts the source's children where the source was in the target's tree, lifting them one
    /// level.
    /// </summary>
    private static void CopyFrom(LayoutNode target, LayoutNode source)
    {
        target.Name = source.Name;
        target.SecondaryName = source.SecondaryName;
        target.Bindings.AddRange(source.Bindings);
        ReplaceChild(target, source, source.Children, 0);
    }

    /// <summary>
    /// Replaces the first direct occurrence of old, or else searches pass-through children down to
    /// depth 8. It returns whether a replacement happened, which stops the search at the first hit.
    /// </summary>
    private static bool ReplaceChild(LayoutNode node, LayoutNode old, List<LayoutNode> replacement, int depth)
    {
        if (depth > 8)
            return false;
        int index = node.Children.IndexOf(old);
        if (index >= 0)
        {
            node.Children.RemoveAt(index);
            node.Children.InsertRange(index, replacement);
            return true;
        }
        foreach (LayoutNode child in node.Children)
        {
            if (child.Kind == StringLookup.sfz(-1029329173) && ReplaceChild(child, old, replacement, depth + 1))
                return true;
        }
        return false;
    }

    /// <summary>
    /// True when a child of either of the two kinds is found directly or through pass-through
    /// children, within depth 8.
    /// </summary>
    private static bool HasRequiredChild(LayoutNode node, int depth)
    {
        if (node == null || depth > 8)
            return false;
        foreach (LayoutNode child in node.Children)
        {
            if (child.Kind == StringLookup.sfz(-1029329369) || child.Kind == StringLookup.sfz(-1029329326))
                return true;
            if (child.Kind == StringLookup.sfz(-1029329173) && HasRequiredChild(child, depth + 1))
                return true;
        }
        return false;
    }

    /// <summary>
    /// True when any child, seen through pass-through children within depth 16, resolves through
    /// renames to a kind that IsKnownTypeName accepts.
    /// </summary>
    private static bool ReferencesType(LayoutNode node, Dictionary<string, string> renames, int depth)
    {
        if (node == null || depth > 16)
            return false;
        foreach (LayoutNode child in node.Children)
        {
            if (child.Kind == StringLookup.sfz(-1029329173))
            {
                if (ReferencesType(child, renames, depth + 1))
                    return true;
                continue;
            }
            if (DocumentBuilder.IsKnownTypeName(DocumentBuilder.ResolveAlias(renames, child.Kind)))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Matches a fixed set of kinds by switching on length and then on one character, so at most
    /// two exact string compares run per call. The one-letter names H, L and P match directly, and
    /// unlisted lengths return false. A new name must be filed under its length and the character
    /// that length's switch reads (index 1 for lengths 2, 4, 5 and 6, index 0 for 3, 7 and 8), or
    /// it never reaches its comparison.
    /// </summary>
    private static bool IsPrimitiveName(string name)
    {
        if (name == null)
            return false;
        switch (name.Length)
        {
            case 1:
                return name[0] == 'H' || name[0] == 'L' || name[0] == 'P';
            case 2:
                switch (name[1])
                {
                    case '1':
                        return name == StringLookup.sfz(-1029329637);
                    case '2':
                        return name == StringLookup.sfz(-1029329662);
                    case '3':
                        return name == StringLookup.sfz(-1029329651);
                    case '4':
                        return name == StringLookup.sfz(-1029329612);
                    case '5':
                        return name == StringLookup.sfz(-1029329601);
                    case '6':
                        return name == StringLookup.sfz(-1029329626);
                    case 'B':
                        return name == StringLookup.sfz(-1029329576);
                    case 'D':
                        return name == StringLookup.sfz(-1029332431);
                    case 'H':
                        return name == StringLookup.sfz(-1029329203);
                    case 'I':
                        return name == StringLookup.sfz(-1029329330);
                    case 'P':
                        return name == StringLookup.sfz(-1029329547) || name == StringLookup.sfz(-1029329540);
                    case 'R':
                        return name == StringLookup.sfz(-1029329561);
                    case 'T':
                        return name == StringLookup.sfz(-1029329597) || name == StringLookup.sfz(-1029329590);
                    case 'm':
                        return name == StringLookup.sfz(-1029329583);
                    default:
                        return false;
                }
            case 3:
                switch (name[0])
                {
                    case 'D':
                        return name == StringLookup.sfz(-1029329228);
                    case 'L':
                        return name == StringLookup.sfz(-1029329381);
                    case 'S':
                        return name == StringLookup.sfz(-1029329451);
                    default:
                        return false;
                }
            case 4:
                switch (name[1])
                {
                    case 'a':
                        return name == StringLookup.sfz(-1029329236);
                    case 'e':
                        return name == StringLookup.sfz(-1029329473);
                    case 'i':
                        return name == StringLookup.sfz(-1029352849);
                    case 'o':
                        return name == StringLookup.sfz(-1029361699);
                    case 'p':
                        return name == StringLookup.sfz(-1029329359);
                    case 'u':
                        return name == StringLookup.sfz(-1029329496);
                    default:
                        return false;
                }
            case 5:
                switch (name[1])
                {
                    case 'B':
                        return name == StringLookup.sfz(-1029329403) || name == StringLookup.sfz(-1029329461);
                    case 'F':
                        return name == StringLookup.sfz(-1029329425);
                    case 'H':
                        return name == StringLookup.sfz(-1029329437);
                    case 'a':
                        return name == StringLookup.sfz(-1029329417);
                    case 'i':
                        return name == StringLookup.sfz(-1029363458);
                    case 'n':
                        return name == StringLookup.sfz(-1029353167);
                    case 's':
                        return name == StringLookup.sfz(-1029329441);
                    default:
                        return false;
                }
            case 6:
                switch (name[1])
                {
                    case 'E':
                        return name == StringLookup.sfz(-1029329554);
                    case 'i':
                        return name == StringLookup.sfz(-1029329369);
                    case 't':
                        return name == StringLookup.sfz(-1029329763);
                    default:
                        return false;
                }
            case 7:
                switch (name[0])
                {
                    case 'C':
                        return name == StringLookup.sfz(-1029329326);
                    case 'F':
                        return name == StringLookup.sfz(-1029329344);
                    case 'W':
                        return name == StringLookup.sfz(-1029329784);
                    default:
                        return false;
                }
            case 8:
                switch (name[0])
                {
                    case 'A':
                        return name == StringLookup.sfz(-1029328388);
                    case 'D':
                        return name == StringLookup.sfz(-1029349482);
                    default:
                        return false;
                }
            case 9:
                return name == StringLookup.sfz(-1029329173);
            case 16:
                return name == StringLookup.sfz(-1029329530);
            default:
                return false;
        }
    }

    /// <summary>
    /// Adds an entry for each used kind that is not reserved and not already present, creating the
    /// map inline on the form when first needed. Existing entries are never changed. The value is
    /// the node's rename, or GetCanonicalName when the rename is absent or maps a name to itself.
    /// </summary>
    private static void AddMissingNames(PropertyBag form, Dictionary<string, string> renames, HashSet<string> names)
    {
        PropertyBag entries = Unwrap(form.Get(StringLookup.sfz(-1029329218))) as PropertyBag;
        foreach (string name in names)
        {
            if (DocumentBuilder.IsReservedName(name))
                continue;
            if (entries == null)
            {
                entries = new PropertyBag();
                form[StringLookup.sfz(-1029329218)] = entries;
            }
            if (!entries.ContainsKey(name))
            {
                string mapped;
                if (renames == null || !renames.TryGetValue(name, out mapped) || mapped == name)
                    mapped = DocumentBuilder.GetCanonicalName(name);
                entries[name] = new NormalizedString(mapped);
            }
        }
    }

    /// <summary>
    /// Moves the node's own bindings and every child not of the two excluded kinds into one new
    /// child of the second excluded kind, appended last. Children of the excluded kinds stay in
    /// place. Example: children [x, y, z] with y of an excluded kind become [y, G], where G holds
    /// x, z and the bindings.
    /// </summary>
    private static void GroupTopLevel(LayoutNode node)
    {
        List<LayoutNode> moved = new List<LayoutNode>();
        foreach (LayoutNode child in node.Children)
        {
            if (child.Kind == StringLookup.sfz(-1029329381))
                continue;
            if (child.Kind != StringLookup.sfz(-1029329403))
                moved.Add(child);
        }
        if (moved.Count == 0 && node.Bindings.Count == 0)
            return;
        LayoutNode group = new LayoutNode()
        {
            Kind = StringLookup.sfz(-1029329403)
        };
        group.Bindings.AddRange(node.Bindings);
        node.Bindings.Clear();
        foreach (LayoutNode child in moved)
        {
            group.Children.Add(child);
            node.Children.Remove(child);
        }
        node.Children.Add(group);
    }

    /// <summary>
    /// Looks only two levels down: direct children and grandchildren.
    /// </summary>
    private static bool HasNestedGroup(LayoutNode node)
    {
        foreach (LayoutNode child in node.Children)
        {
            if (child.Kind == StringLookup.sfz(-1029329381))
                return true;
            foreach (LayoutNode grandChild in child.Children)
            {
                if (grandChild.Kind == StringLookup.sfz(-1029329381))
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Flags are computed once per stream by ComparisonTables.GetPaintingByMcid and cached, including the result
    /// for unreadable data. Only a slot present with the value false counts as skipped; a missing
    /// slot or null flags means linked.
    /// </summary>
    private static bool IsSkipped(Dictionary<PdfStreamObject, Dictionary<int, bool>> cache, PdfStreamObject stream, int slotIndex)
    {
        if (stream == null || cache == null)
            return false;
        Dictionary<int, bool> flags;
        if (!cache.TryGetValue(stream, out flags))
        {
            byte[] data;
            try
            {
                stream.Decode();
                data = stream.GetRawBytes();
            }
            catch
            {
                data = null;
            }
            flags = ComparisonTables.GetPaintingByMcid(data);
            cache[stream] = flags;
        }
        bool value;
        return flags != null && flags.TryGetValue(slotIndex, out value) && !value;
    }

    private static Dictionary<string, PropertyBag> IndexByName(PropertyBag bag)
    {
        Dictionary<string, PropertyBag> result = new Dictionary<string, PropertyBag>();
        CollectNamed(bag, result, 0);
        return result;
    }

    private static void CollectNamed(PropertyBag bag, Dictionary<string, PropertyBag> result, int depth)
    {
        if (bag == null || depth > 64)
            return;
        string text = ReadText(bag.Get(StringLookup.sfz(-1029423772)));
        if (text != null && text.StartsWith(StringLookup.sfz(-1029329738), StringComparison.Ordinal))
        {
            string name = text.Substring(12);
            if (!result.ContainsKey(name))
                result[name] = bag;
        }
        foreach (NodeValue raw in EnumerateChildren(bag))
        {
            PropertyBag child = Unwrap(raw) as PropertyBag;
            if (child != null && child.Get(StringLookup.sfz(-1029426928)) != null)
                CollectNamed(child, result, depth + 1);
        }
    }

    /// <summary>
    /// Scans every page's resources, and recursively the resources of each stream found, for
    /// streams carrying an id. The first stream with a given id wins. visited keeps a shared or
    /// self-referencing stream from being scanned twice, and recursion stops past depth 16.
    /// </summary>
    private static Dictionary<string, PdfStreamObject> CollectTypes(LoadedPdfDocument document)
    {
        Dictionary<string, PdfStreamObject> types = new Dictionary<string, PdfStreamObject>();
        Dictionary<object, bool> visited = new Dictionary<object, bool>(new IdentityComparer());
        for (int i = 0; i < document.GetPages().GetCount(); ++i)
        {
            PropertyBag page = document.GetPages()[i].GetRoot();
            if (page != null)
                CollectTypesRecursive(Unwrap(page.Get(StringLookup.sfz(-1029361722))) as PropertyBag, types, visited, 0);
        }
        return types;
    }

    private static void CollectTypesRecursive(PropertyBag resources, Dictionary<string, PdfStreamObject> types, Dictionary<object, bool> visited, int depth)
    {
        if (resources == null || depth > 16)
            return;
        PropertyBag objects = Unwrap(resources.Get(StringLookup.sfz(-1029361745))) as PropertyBag;
        if (objects == null)
            return;
        foreach (NormalizedString key in objects.GetKeys())
        {
            PdfStreamObject stream = Unwrap(objects.Get(key.GetName())) as PdfStreamObject;
            if (stream == null)
                continue;
            if (visited.ContainsKey(stream))
                continue;
            visited[stream] = true;
            EncodedText id = Unwrap(stream.Get(StringLookup.sfz(-1029329164))) as EncodedText;
            if (id != null && !types.ContainsKey(id.GetText()))
                types[id.GetText()] = stream;
            CollectTypesRecursive(Unwrap(stream.Get(StringLookup.sfz(-1029361722))) as PropertyBag, types, visited, depth + 1);
        }
    }

    /// <summary>
    /// Creates the number tree, with an empty list, when it is absent. The next key starts at the
    /// form's stored counter and is raised above every key already in the list, read as key-value
    /// pairs. Each stream then gets a new key stored on itself, plus a list where position j holds
    /// slot j's owner or an empty value; slots {0, 2} give [owner0, empty, owner2]. Finally the
    /// counter is stored as one past the last key used.
    /// </summary>
    private static void AppendMethodSlots(PropertyBag form, Dictionary<PdfStreamObject, Dictionary<int, ItemWrapper>> slots)
    {
        PropertyBag tree = Unwrap(form.Get(StringLookup.sfz(-1029353085))) as PropertyBag;
        if (tree == null)
        {
            tree = new PropertyBag();
            tree[StringLookup.sfz(-1029353038)] = new ValueList();
            form[StringLookup.sfz(-1029353085)] = new ItemWrapper((NodeValue)tree);
        }
        ValueList numbers = Unwrap(tree.Get(StringLookup.sfz(-1029353038))) as ValueList;
        if (numbers == null)
            return;
        int next = 0;
        NumericValue nextKey = Unwrap(form.Get(StringLookup.sfz(-1029353025))) as NumericValue;
        if (nextKey != null)
            next = (int)nextKey.ToSingle();
        for (int i = 0; i + 1 < numbers.Count(); i += 2)
        {
            NumericValue key = Unwrap(numbers[i]) as NumericValue;
            if (key != null && (int)key.ToSingle() >= next)
                next = (int)key.ToSingle() + 1;
        }
        foreach (KeyValuePair<PdfStreamObject, Dictionary<int, ItemWrapper>> pair in slots)
        {
            int max = -1;
            foreach (int index in pair.Value.Keys)
            {
                if (index > max)
                    max = index;
            }
            if (max < 0)
                continue;
            ValueList refs = new ValueList();
            for (int j = 0; j <= max; ++j)
            {
                ItemWrapper wrapper;
                if (pair.Value.TryGetValue(j, out wrapper))
                    refs.Add(wrapper);
                else
                    refs.Add(new EmptyValue());
            }
            ((PropertyBag)pair.Key)[StringLookup.sfz(-1029353001)] = new NumericValue(next);
            numbers.Add(new NumericValue(next));
            numbers.Add(new ItemWrapper((NodeValue)refs));
            ++next;
        }
        form[StringLookup.sfz(-1029353025)] = new NumericValue(next);
    }

    /// <summary>
    /// An out-of-range index gives null, and the caller then drops the binding.
    /// </summary>
    private static PropertyBag GetRecordAt(LoadedPdfDocument document, int index)
    {
        if (index < 0 || index >= document.GetPages().GetCount())
            return null;
        return document.GetPages()[index].GetRoot();
    }

    /// <summary>
    /// Returns the only element child (one that has a kind), and only when its kind is one of the
    /// two that ChildValues unwraps. Non-element children are ignored, and two or more element
    /// children give null.
    /// </summary>
    private static PropertyBag FindSingleChildRecord(PropertyBag bag)
    {
        PropertyBag found = null;
        foreach (NodeValue raw in EnumerateChildren(bag))
        {
            PropertyBag child = Unwrap(raw) as PropertyBag;
            if (child == null || child.Get(StringLookup.sfz(-1029426928)) == null)
                continue;
            if (found != null)
                return null;
            found = child;
        }
        if (found == null)
            return null;
        string kind = ReadName(found.Get(StringLookup.sfz(-1029426928)));
        if (kind != StringLookup.sfz(-1029349482) && kind != StringLookup.sfz(-1029329236))
            return null;
        return found;
    }

    /// <summary>
    /// An existing single value becomes the first item of the new list, so nothing already stored
    /// is lost. A list that already exists is appended to where it is, whatever the inline flag
    /// says.
    /// </summary>
    private static void AppendValues(PropertyBag bag, List<NodeValue> values, bool inline)
    {
        NodeValue current = Unwrap(bag.Get(StringLookup.sfz(-1029435931)));
        ValueList list = current as ValueList;
        if (list == null)
        {
            list = new ValueList();
            if (current != null)
                list.Add(bag.Get(StringLookup.sfz(-1029435931)));
            if (inline)
                bag[StringLookup.sfz(-1029435931)] = list;
            else
                bag[StringLookup.sfz(-1029435931)] = new ItemWrapper((NodeValue)list);
        }
        foreach (NodeValue value in values)
            list.Add(value);
    }

    /// <summary>
    /// Copies names, numbers, texts, blobs, bags and lists down to depth 8. Streams, other types
    /// and containers left empty become null and are omitted from their parent, so a bag holding
    /// only streams disappears entirely.
    /// </summary>
    private static NodeValue CloneValue(NodeValue value, int depth)
    {
        value = Unwrap(value);
        if (value == null || depth > 8)
            return null;
        PropertyBag bag = value as PropertyBag;
        if (bag != null)
        {
            // Streams also pass the PropertyBag test, so they are excluded here.
            if (value is PdfStreamObject)
                return null;
            PropertyBag copy = new PropertyBag();
            foreach (NormalizedString key in bag.GetKeys())
            {
                NodeValue item = CloneValue(bag[key], depth + 1);
                if (item == null)
                    continue;
                copy.Set(key.GetName(), item);
            }
            if (copy.Count() <= 0)
                return null;
            return copy;
        }
        ValueList list = value as ValueList;
        if (list != null)
        {
            ValueList copy = new ValueList();
            for (int i = 0; i < list.Count(); ++i)
            {
                NodeValue item = CloneValue(list[i], depth + 1);
                if (item != null)
                    copy.Add(item);
            }
            if (copy.Count() <= 0)
                return null;
            return copy;
        }
        NormalizedString name = value as NormalizedString;
        if (name != (NormalizedString)null)
            return new NormalizedString(name.GetName());
        NumericValue number = value as NumericValue;
        if (number != null)
        {
            // Numbers for which amid() or IsLong() is true are rebuilt from ToInt32() or ToInt64(). Other
            // whole floats below 2^31 in magnitude become ints, so 4.0 gives 4 while 4.5 stays a
            // float.
            if (number.amid())
                return new NumericValue(number.ToInt32());
            if (number.IsLong())
                return new NumericValue(number.ToInt64());
            float real = number.ToSingle();
            if (real == Math.Floor((double)real) && Math.Abs(real) < 2.1474836E+09f)
                return new NumericValue((int)real);
            return new NumericValue(real);
        }
        EncodedText text = value as EncodedText;
        if (text != null)
            return new EncodedText(text.GetText());
        BlobValue blob = value as BlobValue;
        if (blob != null)
            return new BlobValue(blob.GetValue());
        return null;
    }

    private static string ReadName(NodeValue value)
    {
        NormalizedString name = Unwrap(value) as NormalizedString;
        if (name != (NormalizedString)null)
            return name.GetName();
        return null;
    }

    private static string ReadText(NodeValue value)
    {
        EncodedText text = Unwrap(value) as EncodedText;
        if (text != null)
            return text.GetText();
        return null;
    }

    private static NodeValue Unwrap(NodeValue value)
    {
        return PdfReader.Resolve(value);
    }

    /// <summary>
    /// Compares by reference and hashes with RuntimeHelpers.GetHashCode, so maps keyed by bags or
    /// streams ignore any Equals override, and two objects with equal contents stay distinct keys.
    /// </summary>
    private sealed class IdentityComparer : IEqualityComparer<object>, IEqualityComparer<PropertyBag>, IEqualityComparer<PdfStreamObject>
    {
        public bool Equals(object left, object right)
        {
            return left == right;
        }

        public int GetHashCode(object value)
        {
            return RuntimeHelpers.GetHashCode(value);
        }

        public bool Equals(PropertyBag left, PropertyBag right)
        {
            return (object)left == (object)right;
        }

        public int GetHashCode(PropertyBag value)
        {
            return RuntimeHelpers.GetHashCode(value);
        }

        public bool Equals(PdfStreamObject left, PdfStreamObject right)
        {
            return (object)left == (object)right;
        }

        public int GetHashCode(PdfStreamObject value)
        {
            return RuntimeHelpers.GetHashCode(value);
        }
    }

    internal sealed partial class LayoutNode
    {
        /// <summary>
        /// Read from the source bag during capture; BuildValueNode and its helpers may rewrite it
        /// during rebuild.
        /// </summary>
        public string Kind;
        public string Name;
        public string SecondaryName;
        public NodeValue ExtraValue;
        /// <summary>
        /// Set only on the root returned by capture; rebuild treats null as an empty map.
        /// </summary>
        public Dictionary<string, string> Renames;
        public readonly List<LayoutNode> Children = new List<LayoutNode>();
        /// <summary>
        /// Each binding names a stream by its GUID text and a slot within it.
        /// </summary>
        public readonly List<NodeBinding> Bindings = new List<NodeBinding>();
        public readonly List<string> Tags = new List<string>();
    }

    /// <summary>
    /// Holds the state of one rebuild call. ApplyLayout creates the stream-keyed maps and reads
    /// them back after the walk.
    /// </summary>
    private sealed class BuildContext
    {
        public LoadedPdfDocument Source;
        public Dictionary<string, PdfStreamObject> TypesByName;
        public Dictionary<PdfStreamObject, Dictionary<int, ItemWrapper>> SlotRefs;
        public Dictionary<PdfStreamObject, Dictionary<int, bool>> SkipFlags;
        public Dictionary<PdfStreamObject, List<int>> PendingIndexes;
        /// <summary>
        /// DefaultValue and Renames are reset for each top-level node.
        /// </summary>
        public NodeValue DefaultValue;
        public Dictionary<string, string> Renames;
        /// <summary>
        /// Names and CreatedNodes accumulate across all top-level nodes of one call.
        /// </summary>
        public readonly HashSet<string> Names = new HashSet<string>();
        public readonly HashSet<PropertyBag> CreatedNodes = new HashSet<PropertyBag>(new IdentityComparer());
    }

    private sealed partial class ContextHolder
    {
        public BuildContext Context;
    }

    internal sealed class SourceEntry
    {
        /// <summary>
        /// Index into the capture document's pages; a negative or out-of-range value drops the
        /// entry.
        /// </summary>
        public int PageIndex;
        /// <summary>
        /// Copied into every binding and used as a page index into the document at rebuild.
        /// </summary>
        public int Ordinal;
        public PdfStreamObject Stream;
        /// <summary>
        /// Keyed by a source stream; values that are a PdfStreamObject replace that stream when
        /// bindings are made.
        /// </summary>
        public Dictionary<object, object> Mapping;
    }

    internal sealed class NodeBinding
    {
        public int SlotIndex;
        /// <summary>
        /// The GUID text that EnsureGuid stored on the stream.
        /// </summary>
        public string StreamId;
        public int SourceOrdinal;
    }
}
