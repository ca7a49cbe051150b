/*
 * Copies the element tree of each range's PDF fragment into the target document's root dictionary.
 * CopyEntries loops over the ranges and keeps a failure confined to its own range. CopyEntry opens
 * the fragment and runs a fixed order of steps: MapSlots pairs fragment pages with target pages
 * from the range offset, and LinkNodePairs pairs annotations by position. AttachChildren and
 * MergeAttributes merge namespace entries and the keyed map, CloneNode copies element subtrees
 * with page and annotation references redirected, and BuildTables writes number entries for the
 * recorded slots. All per-fragment mappings live in one CopyState, so the mapping steps must run
 * before cloning and BuildTables must run last.
 */
using System;
using System.Collections.Generic;

internal static partial class ItemSequences
{
    /// <summary>
    /// Keys copied onto each clone in CloneNode after resolving with Unwrap. The first one is also
    /// the key whose presence marks a dictionary as an element throughout this file, and its value
    /// is what IsGroupKind reads.
    /// </summary>
    private static readonly string[] childPropertyKeys = new string[]
    {
        StringLookup.sfz(-1029426928),
        StringLookup.sfz(-1029423772),
        StringLookup.sfz(-1029347158),
        StringLookup.sfz(-1029352985),
        StringLookup.sfz(-1029328435),
        StringLookup.sfz(-1029433035),
        StringLookup.sfz(-1029431809),
        StringLookup.sfz(-1029426505),
        StringLookup.sfz(-1029307244),
        StringLookup.sfz(-1029328528),
        StringLookup.sfz(-1029307233),
        StringLookup.sfz(-1029307212)
    };

    /// <summary>
    /// Returns the total number of top-level elements appended across all ranges. It returns 0 when
    /// the document, its GetRoot() result or the root dictionary is missing. A range that throws is
    /// reported through ErrorReporter with debugLabel and skipped, so earlier ranges stay merged
    /// and later ones still run. For example, ranges yielding 2, an exception and 3 return 5.
    /// </summary>
    public static int CopyEntries(LoadedPdfDocument document, IList<SourceRange> ranges, string debugLabel)
    {
        PropertyBag structureRoot;

        if (document == null || ranges == null || ranges.Count == 0)
            return 0;

        if (document.GetRoot() == null)
            return 0;

        // The looked-up value is resolved by PdfReader.Resolve, and anything other than a dictionary
        // means there is nothing to merge into.
        structureRoot = PdfReader.Resolve(document.GetRoot().Get(StringLookup.sfz(-1029363490))) as PropertyBag;
        if (structureRoot == null)
            return 0;

        int copied = 0;

        foreach (SourceRange range in ranges)
        {
            // Ranges without bytes or with a non-positive length add nothing and are skipped
            // without a report.
            if (range == null || range.ImageBytes == null || range.Length <= 0)
                continue;

            try
            {
                copied += CopyEntry(document, structureRoot, range);
            }
            catch (Exception ex)
            {
                ErrorReporter.ReportError(StringLookup.sfz(-1029307230) + ex.Message, debugLabel);
            }
        }

        return copied;
    }

    /// <summary>
    /// Merges one fragment and returns how many elements were appended under the chosen parent. It
    /// returns 0 when the fragment has no root, no page pairs with the target, or nothing could be
    /// cloned. The fragment document is released in the finally block on every exit, including
    /// early returns and exceptions.
    /// </summary>
    private static int CopyEntry(LoadedPdfDocument targetFile, PropertyBag targetRoot, SourceRange range)
    {
        PropertyBag sourceRoot;
        CopyState state;
        List<PropertyBag> children;

        LoadedPdfDocument sourceFile = new LoadedPdfDocument(range.ImageBytes);
        try
        {
            if (sourceFile.GetRoot() == null)
                return 0;

            sourceRoot = PdfReader.Resolve(sourceFile.GetRoot().Get(StringLookup.sfz(-1029363490))) as PropertyBag;
            if (sourceRoot == null)
                return 0;

            // RootRef is one shared wrapper of the target root, used as the parent of every
            // top-level clone. MaxSlotCount is the fragment's byte length and becomes the budget
            // BuildTables spends on content rows.
            state = new CopyState();
            state.SourceImage = targetFile;
            state.OutputRoot = targetRoot;
            state.RootRef = new ItemWrapper(targetRoot);
            state.MaxSlotCount = range.ImageBytes.Length;

            MapSlots(targetFile, sourceFile, range, state);
            // With no paired page, no page or content reference could be redirected, so the
            // fragment is dropped.
            if (state.PageMap.Count == 0)
                return 0;

            // Annotation, namespace and page maps must all be filled before CloneNode reads them,
            // and BuildTables only sees slots recorded during cloning.
            LinkNodePairs(state);
            AttachChildren(sourceRoot, state);
            MergeAttributes(sourceRoot, state);

            PropertyBag soleCandidate = FindSoleCandidate(targetRoot);
            children = new List<PropertyBag>();
            foreach (NodeValue child in EnumerateChildren(sourceRoot))
            {
                PropertyBag childNode = Unwrap(child) as PropertyBag;
                if (childNode != null)
                    children.Add(childNode);
            }

            // Nesting applies only when the target root has exactly one element child of group
            // kind and the fragment root has exactly one child, also of group kind. The fragment's
            // group itself is then discarded, and its element children go under the existing
            // target group. Example: a fragment group holding three elements appends those three
            // to the target group.
            PropertyBag sourceGroup = children.Count == 1 && IsGroupKind(children[0]) ? children[0] : null;
            bool nested = soleCandidate != null && sourceGroup != null;
            if (nested)
            {
                children.Clear();
                foreach (NodeValue child in EnumerateChildren(sourceGroup))
                {
                    PropertyBag childNode = Unwrap(child) as PropertyBag;
                    // Inside the fragment group only dictionaries with the element key are kept,
                    // while at the top level every dictionary child is passed to CloneNode.
                    if (childNode != null && childNode.Get(StringLookup.sfz(-1029426928)) != null)
                        children.Add(childNode);
                }
            }

            PropertyBag parent = nested ? soleCandidate : targetRoot;
            // In the nested case a fresh wrapper around the target group serves as the parent
            // reference of the new clones.
            ItemWrapper parentRef = nested ? new ItemWrapper(soleCandidate) : state.RootRef;

            List<NodeValue> copied = new List<NodeValue>();
            foreach (PropertyBag child in children)
            {
                ItemWrapper clone = CloneNode(child, parentRef, state);
                if (clone != null)
                    copied.Add(clone);
            }

            if (copied.Count == 0)
                return 0;

            // The nesting flag decides whether a newly created kids list is stored directly or
            // wrapped.
            AppendChildren(parent, copied, nested);
            BuildTables(state);
            return copied.Count;
        }
        finally
        {
            sourceFile.Dispose(true);
        }
    }

    /// <summary>
    /// Pairs fragment page i with target page Offset + i, for i below both Length and the
    /// fragment's page count, stopping at the first index outside the target. Example: Offset 4,
    /// Length 3, a 5-page fragment and a 6-page target pair fragment pages 0 and 1 with target
    /// pages 4 and 5, then stop at 6. Each target page gets one wrapper in PageRefs, reused by
    /// every clone that points at it.
    /// </summary>
    private static void MapSlots(LoadedPdfDocument targetFile, LoadedPdfDocument sourceFile, SourceRange range, CopyState state)
    {
        for (int index = 0; index < range.Length && index < sourceFile.GetPages().GetCount(); index++)
        {
            int targetIndex = range.Offset + index;
            if (targetIndex < 0 || targetIndex >= targetFile.GetPages().GetCount())
                break;

            PropertyBag sourcePage = sourceFile.GetPages()[index].GetRoot();
            PropertyBag targetPage = targetFile.GetPages()[targetIndex].GetRoot();
            if (sourcePage == null || targetPage == null)
                continue;

            state.PageMap[sourcePage] = targetPage;
            state.PageRefs[targetPage] = new ItemWrapper(targetPage);
        }
    }

    /// <summary>
    /// Annotations are paired purely by position on each paired page, up to the shorter list, so
    /// extra annotations on either side get no counterpart. Pages where either side lacks the list
    /// are skipped.
    /// </summary>
    private static void LinkNodePairs(CopyState state)
    {
        foreach (KeyValuePair<PropertyBag, PropertyBag> pair in state.PageMap)
        {
            ValueList sourceAnnots = Unwrap(pair.Key.Get(StringLookup.sfz(-1029363602))) as ValueList;
            ValueList targetAnnots = Unwrap(pair.Value.Get(StringLookup.sfz(-1029363602))) as ValueList;
            if (sourceAnnots == null || targetAnnots == null)
                continue;

            int count = sourceAnnots.Count() < targetAnnots.Count() ? sourceAnnots.Count() : targetAnnots.Count();
            for (int index = 0; index < count; index++)
            {
                PropertyBag sourceAnnot = Unwrap(sourceAnnots[index]) as PropertyBag;
                PropertyBag targetAnnot = Unwrap(targetAnnots[index]) as PropertyBag;
                if (sourceAnnot != null && targetAnnot != null)
                    state.AnnotationMap[sourceAnnot] = targetAnnot;
            }
        }
    }

    /// <summary>
    /// Indexes the target's namespace entries by name, where the first entry wins for a duplicate
    /// name, creating the list wrapped if absent. Each named source entry maps to the target entry
    /// of that name, or to a new appended entry holding only a type and the name. Unnamed source
    /// entries stay unmapped, so clones pointing at them do not get that key.
    /// </summary>
    private static void AttachChildren(PropertyBag sourceRoot, CopyState state)
    {
        ValueList sourceNamespaces = Unwrap(sourceRoot.Get(StringLookup.sfz(-1029353136))) as ValueList;
        if (sourceNamespaces == null || sourceNamespaces.Count() == 0)
            return;

        ValueList targetNamespaces = Unwrap(state.OutputRoot.Get(StringLookup.sfz(-1029353136))) as ValueList;
        if (targetNamespaces == null)
        {
            targetNamespaces = new ValueList();
            state.OutputRoot[StringLookup.sfz(-1029353136)] = new ItemWrapper(targetNamespaces);
        }

        Dictionary<string, NodeValue> namespacesByName = new Dictionary<string, NodeValue>();
        for (int index = 0; index < targetNamespaces.Count(); index++)
        {
            string name = GetNameValue(Unwrap(targetNamespaces[index]) as PropertyBag);
            if (name != null && !namespacesByName.ContainsKey(name))
                namespacesByName[name] = targetNamespaces[index];
        }

        for (int index = 0; index < sourceNamespaces.Count(); index++)
        {
            PropertyBag sourceNamespace = Unwrap(sourceNamespaces[index]) as PropertyBag;
            if (sourceNamespace == null)
                continue;

            string name = GetNameValue(sourceNamespace);
            if (name == null)
                continue;

            NodeValue mapped;
            if (!namespacesByName.TryGetValue(name, out mapped))
            {
                PropertyBag created = new PropertyBag();
                created[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029353112));
                created[StringLookup.sfz(-1029353149)] = new EncodedText(name);
                mapped = new ItemWrapper(created);
                targetNamespaces.Add(mapped);
                namespacesByName[name] = mapped;
            }

            state.NamespaceMap[sourceNamespace] = mapped;
        }
    }

    /// <summary>
    /// Returns the GetText() value of the name entry, or null when the node or entry is missing or is
    /// not an EncodedText.
    /// </summary>
    private static string GetNameValue(PropertyBag node)
    {
        if (node == null)
            return null;

        EncodedText value = Unwrap(node.Get(StringLookup.sfz(-1029353149))) as EncodedText;
        if (value == null)
            return null;

        return value.GetText();
    }

    /// <summary>
    /// Copies each key of the fragment's map only when the target map lacks it, so on a clash the
    /// target's value is kept. A missing or empty source map changes nothing, and copied values are
    /// resolved with Unwrap first.
    /// </summary>
    private static void MergeAttributes(PropertyBag sourceRoot, CopyState state)
    {
        PropertyBag sourceMap = Unwrap(sourceRoot.Get(StringLookup.sfz(-1029329218))) as PropertyBag;
        if (sourceMap == null || sourceMap.Count() == 0)
            return;

        PropertyBag targetMap = Unwrap(state.OutputRoot.Get(StringLookup.sfz(-1029329218))) as PropertyBag;
        if (targetMap == null)
        {
            targetMap = new PropertyBag();
            state.OutputRoot.Set(StringLookup.sfz(-1029329218), targetMap);
        }

        foreach (NormalizedString key in sourceMap.GetKeys())
        {
            if (!targetMap.ContainsKey(key.GetName()))
                targetMap.Set(key.GetName(), Unwrap(sourceMap[key]));
        }
    }

    /// <summary>
    /// Recursively copies one element into a new dictionary whose parent entry is parentRef, and
    /// returns a wrapper to it. It returns null when source is already on the current recursion
    /// path. ActiveNodes holds only the nodes being cloned above this call, so a cycle is cut, but
    /// an element reached through two different branches is cloned twice.
    /// </summary>
    private static ItemWrapper CloneNode(PropertyBag source, ItemWrapper parentRef, CopyState state)
    {
        if (!state.ActiveNodes.Add(source))
            return null;

        PropertyBag clone = new PropertyBag();
        ItemWrapper cloneRef = new ItemWrapper(clone);
        List<NodeValue> kids;

        clone[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029352972));

        foreach (string key in childPropertyKeys)
        {
            NodeValue value = Unwrap(source.Get(key));
            if (value != null)
                clone[key] = value;
        }

        clone[StringLookup.sfz(-1029426299)] = parentRef;

        PropertyBag sourceNamespace = Unwrap(source.Get(StringLookup.sfz(-1029353149))) as PropertyBag;
        NodeValue mappedNamespace;
        if (sourceNamespace != null && state.NamespaceMap.TryGetValue(sourceNamespace, out mappedNamespace))
            clone[StringLookup.sfz(-1029353149)] = mappedNamespace;

        NodeValue extra = Unwrap(source.Get(StringLookup.sfz(-1029434923)));
        if (extra != null)
            clone[StringLookup.sfz(-1029434923)] = extra;

        // targetPage stays null when the element has no page or its page was not paired. It is
        // then the fallback page for content and annotation references below, and slots recorded
        // against a null page are ignored.
        PropertyBag sourcePage = Unwrap(source.Get(StringLookup.sfz(-1029353064))) as PropertyBag;
        PropertyBag targetPage = null;
        if (sourcePage != null && state.PageMap.TryGetValue(sourcePage, out targetPage))
            clone[StringLookup.sfz(-1029353064)] = state.PageRefs[targetPage];

        kids = new List<NodeValue>();
        foreach (NodeValue child in EnumerateChildren(source))
        {
            NodeValue value = Unwrap(child);

            // A bare number child is a slot on the element's own page, so it is copied as an int
            // and recorded against targetPage.
            NumericValue number = value as NumericValue;
            if (number != null)
            {
                kids.Add(new NumericValue((int)number.ToSingle()));
                RecordSlot(targetPage, (int)number.ToSingle(), cloneRef, state);
                continue;
            }

            PropertyBag childNode = value as PropertyBag;
            if (childNode == null)
                continue;

            string kind = GetKeyName(childNode.Get(StringLookup.sfz(-1029353013)));
            // A content reference is rebuilt with its slot, defaulting to 0, and the paired page:
            // its own page if present, else the element's page. If its own page is present but
            // unpaired, the lookup leaves contentTarget null and the reference is dropped even
            // when the element's page is paired.
            if (kind == StringLookup.sfz(-1029329191))
            {
                PropertyBag contentPage = Unwrap(childNode.Get(StringLookup.sfz(-1029353064))) as PropertyBag;
                PropertyBag contentTarget = targetPage;
                if (contentPage != null)
                    state.PageMap.TryGetValue(contentPage, out contentTarget);

                if (contentTarget != null)
                {
                    PropertyBag reference = new PropertyBag();
                    reference[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029329191));
                    reference[StringLookup.sfz(-1029353064)] = state.PageRefs[contentTarget];
                    NumericValue slotValue = Unwrap(childNode.Get(StringLookup.sfz(-1029328309))) as NumericValue;
                    int slot = slotValue != null ? (int)slotValue.ToSingle() : 0;
                    reference[StringLookup.sfz(-1029328309)] = new NumericValue(slot);
                    kids.Add(reference);
                    RecordSlot(contentTarget, slot, cloneRef, state);
                }
            }
            else if (kind == StringLookup.sfz(-1029353155))
            {
                PropertyBag sourceObject = Unwrap(childNode.Get(StringLookup.sfz(-1029353178))) as PropertyBag;
                PropertyBag targetObject;
                if (sourceObject != null && state.AnnotationMap.TryGetValue(sourceObject, out targetObject))
                {
                    PropertyBag objectPage = Unwrap(childNode.Get(StringLookup.sfz(-1029353064))) as PropertyBag;
                    PropertyBag objectTarget = targetPage;
                    if (objectPage != null)
                        state.PageMap.TryGetValue(objectPage, out objectTarget);

                    PropertyBag reference = new PropertyBag();
                    reference[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029353155));
                    reference[StringLookup.sfz(-1029353178)] = new ItemWrapper(targetObject);
                    if (objectTarget != null)
                        reference[StringLookup.sfz(-1029353064)] = state.PageRefs[objectTarget];

                    kids.Add(reference);
                    state.ObjectSlots[targetObject] = cloneRef;
                }
            }
            else if (childNode.Get(StringLookup.sfz(-1029426928)) != null)
            {
                ItemWrapper nestedClone = CloneNode(childNode, cloneRef, state);
                if (nestedClone != null)
                    kids.Add(nestedClone);
            }
        }

        // A single kid is stored on its own and several are stored as a list, while none leaves
        // the kids entry absent.
        if (kids.Count == 1)
        {
            clone[StringLookup.sfz(-1029435931)] = kids[0];
        }
        else if (kids.Count > 1)
        {
            ValueList kidList = new ValueList();
            foreach (NodeValue kid in kids)
            {
                kidList.Add(kid);
            }
            clone[StringLookup.sfz(-1029435931)] = kidList;
        }

        // Removing the node on exit limits the cycle guard to the current path.
        state.ActiveNodes.Remove(source);
        return cloneRef;
    }

    /// <summary>
    /// Records node as the owner of a slot on a target page, and a later record for the same page
    /// and slot overwrites it. Null pages and negative slots are ignored.
    /// </summary>
    private static void RecordSlot(PropertyBag page, int slot, ItemWrapper node, CopyState state)
    {
        if (page == null || slot < 0)
            return;

        Dictionary<int, ItemWrapper> slots;
        if (!state.ContentSlots.TryGetValue(page, out slots))
        {
            slots = new Dictionary<int, ItemWrapper>();
            state.ContentSlots[page] = slots;
        }

        slots[slot] = node;
    }

    /// <summary>
    /// Returns the root's only element child when it is of group kind. Two or more element
    /// children, none, or a single non-group one give null, and non-dictionaries and dictionaries
    /// lacking the element key are not counted.
    /// </summary>
    private static PropertyBag FindSoleCandidate(PropertyBag root)
    {
        PropertyBag candidate = null;

        foreach (NodeValue child in EnumerateChildren(root))
        {
            PropertyBag node = Unwrap(child) as PropertyBag;
            if (node == null || node.Get(StringLookup.sfz(-1029426928)) == null)
                continue;

            if (candidate != null)
                return null;

            candidate = node;
        }

        if (candidate == null || !IsGroupKind(candidate))
            return null;

        return candidate;
    }

    /// <summary>
    /// True only when the element key's name equals one of the two accepted kinds, while a missing
    /// or non-name value gives false.
    /// </summary>
    private static bool IsGroupKind(PropertyBag node)
    {
        string kind = GetKeyName(node.Get(StringLookup.sfz(-1029426928)));
        return kind == StringLookup.sfz(-1029349482) || kind == StringLookup.sfz(-1029329236);
    }

    /// <summary>
    /// Makes sure the kids entry is a list, keeping a single existing non-list value as its first
    /// item, then appends children in order. An existing list is extended in place, so the direct
    /// flag only affects how a newly created list is stored.
    /// </summary>
    private static void AppendChildren(PropertyBag parent, List<NodeValue> children, bool direct)
    {
        NodeValue existing = Unwrap(parent.Get(StringLookup.sfz(-1029435931)));
        ValueList kids = existing as ValueList;

        if (kids == null)
        {
            kids = new ValueList();
            if (existing != null)
                kids.Add(parent.Get(StringLookup.sfz(-1029435931)));

            if (direct)
                parent[StringLookup.sfz(-1029435931)] = kids;
            else
                parent[StringLookup.sfz(-1029435931)] = new ItemWrapper(kids);
        }

        foreach (NodeValue child in children)
        {
            kids.Add(child);
        }
    }

    /// <summary>
    /// Writes number entries into the target's tree dictionary, creating the dictionary and its
    /// list when absent. If the list is missing but the other checked entry exists, the method
    /// returns early and no page or annotation gets a key.
    /// </summary>
    private static void BuildTables(CopyState state)
    {
        PropertyBag parentTree = Unwrap(state.OutputRoot.Get(StringLookup.sfz(-1029353085))) as PropertyBag;
        if (parentTree == null)
        {
            parentTree = new PropertyBag();
            parentTree[StringLookup.sfz(-1029353038)] = new ValueList();
            state.OutputRoot[StringLookup.sfz(-1029353085)] = new ItemWrapper(parentTree);
        }

        ValueList numbers = Unwrap(parentTree.Get(StringLookup.sfz(-1029353038))) as ValueList;
        if (numbers == null)
        {
            if (Unwrap(parentTree.Get(StringLookup.sfz(-1029351516))) != null)
                return;

            numbers = new ValueList();
            parentTree[StringLookup.sfz(-1029353038)] = numbers;
        }

        // New keys start at or above both the root's stored value and one past every existing key,
        // so no existing key is reused.
        int nextKey = NextFreeIndex(state.OutputRoot, numbers);
        long remainingSlots = state.MaxSlotCount;

        foreach (KeyValuePair<PropertyBag, Dictionary<int, ItemWrapper>> entry in state.ContentSlots)
        {
            PropertyBag page = entry.Key;
            Dictionary<int, ItemWrapper> slots = entry.Value;

            int highest = -1;
            foreach (int slot in slots.Keys)
            {
                if (slot > highest)
                    highest = slot;
            }

            // A page is skipped when its highest slot is not below the remaining budget, and each
            // accepted page shrinks the budget by highest + 1. Example: with budget 10, slots {0,
            // 2} use 3 and leave 7, and a later page with highest slot 7 is then skipped.
            if (highest < 0 || highest >= remainingSlots)
                continue;

            remainingSlots -= (long)highest + 1;

            ValueList row = new ValueList();
            // The row covers every slot from 0 to highest, with EmptyValue filling the gaps, so
            // slots {0, 2} give node, empty, node.
            for (int slot = 0; slot <= highest; slot++)
            {
                ItemWrapper node;
                if (slots.TryGetValue(slot, out node))
                    row.Add(node);
                else
                    row.Add(new EmptyValue());
            }

            // The page receives its row's key, and the list gets the key followed by the wrapped
            // row as one key/value pair.
            page[StringLookup.sfz(-1029353001)] = new NumericValue(nextKey);
            numbers.Add(new NumericValue(nextKey));
            numbers.Add(new ItemWrapper(row));
            nextKey++;
        }

        // Each paired annotation gets its own key pointing straight at its owning clone. Because
        // ObjectSlots was overwritten, an annotation referenced by several clones points at the
        // last one.
        foreach (KeyValuePair<PropertyBag, ItemWrapper> entry in state.ObjectSlots)
        {
            entry.Key[StringLookup.sfz(-1029353199)] = new NumericValue(nextKey);
            numbers.Add(new NumericValue(nextKey));
            numbers.Add(entry.Value);
            nextKey++;
        }

        // The root stores the first unused key, which NextFreeIndex reads on a later merge.
        state.OutputRoot[StringLookup.sfz(-1029353025)] = new NumericValue(nextKey);
    }

    /// <summary>
    /// Reads the list as key/value pairs at even indices, ignoring a trailing unpaired item, and
    /// returns the larger of the stored value and one past the largest key. Example: stored 3 with
    /// keys 0 and 5 gives 6, and nothing stored with an empty list gives 0.
    /// </summary>
    private static int NextFreeIndex(PropertyBag root, ValueList numbers)
    {
        int next = 0;

        NumericValue stored = Unwrap(root.Get(StringLookup.sfz(-1029353025))) as NumericValue;
        if (stored != null)
            next = (int)stored.ToSingle();

        for (int index = 0; index + 1 < numbers.Count(); index += 2)
        {
            NumericValue key = Unwrap(numbers[index]) as NumericValue;
            if (key != null && (int)key.ToSingle() >= next)
                next = (int)key.ToSingle() + 1;
        }

        return next;
    }

    /// <summary>
    /// Returns the GetName() text after resolving, or null when the value is not a NormalizedString.
    /// </summary>
    private static string GetKeyName(NodeValue value)
    {
        NormalizedString name = Unwrap(value) as NormalizedString;
        if (name == null)
            return null;

        return name.GetName();
    }

    /// <summary>
    /// Every read in this file passes through PdfReader.Resolve before its type check.
    /// </summary>
    private static NodeValue Unwrap(NodeValue value)
    {
        return PdfReader.Resolve(value);
    }

    /// <summary>
    /// Per-fragment state created in CopyEntry, filled by the mapping steps and read by CloneNode
    /// and BuildTables.
    /// </summary>
    private sealed class CopyState
    {
        public LoadedPdfDocument SourceImage;
        public PropertyBag OutputRoot;
        public ItemWrapper RootRef;
        public int MaxSlotCount;
        public readonly HashSet<PropertyBag> ActiveNodes = new HashSet<PropertyBag>();
        public readonly Dictionary<PropertyBag, PropertyBag> PageMap = new Dictionary<PropertyBag, PropertyBag>();
        public readonly Dictionary<PropertyBag, ItemWrapper> PageRefs = new Dictionary<PropertyBag, ItemWrapper>();
        public readonly Dictionary<PropertyBag, PropertyBag> AnnotationMap = new Dictionary<PropertyBag, PropertyBag>();
        /// <summary>
        /// Maps each target page to its slot numbers and their owning clones, written by RecordSlot
        /// and read by BuildTables.
        /// </summary>
        public readonly Dictionary<PropertyBag, Dictionary<int, ItemWrapper>> ContentSlots = new Dictionary<PropertyBag, Dictionary<int, ItemWrapper>>();
        public readonly Dictionary<PropertyBag, ItemWrapper> ObjectSlots = new Dictionary<PropertyBag, ItemWrapper>();
        public readonly Dictionary<PropertyBag, NodeValue> NamespaceMap = new Dictionary<PropertyBag, NodeValue>();
    }

    /// <summary>
    /// Holds a fragment's PDF bytes and where its pages land: Offset is the first target page index
    /// and Length the number of pages to pair.
    /// </summary>
    internal sealed class SourceRange
    {
        public byte[] ImageBytes;
        public int Offset;
        public int Length;
    }
}
