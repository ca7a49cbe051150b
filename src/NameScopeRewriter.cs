/*
 * Tidies the tagged-content tree of a PDF and the page content streams it points into, working in
 * place on the document. RewriteModule optionally runs PrepareModule, then RewriteModuleBody,
 * which works in a fixed order. First it repairs parent/child links and collects every node that
 * has a kind into RenameEntry records. It then maps kinds, rewrites each page's content and font
 * maps, drops entries whose content indices are all unused, and adds cell scopes and filler cells.
 * RenameEntry records share node references with the tree, so their Kind and Removed fields must
 * stay in step with edits. The TRACE symbol keeps the Trace.WriteLine call in the error handler
 * compiled in.
 */
#define TRACE

internal static partial class NameScopeRewriter {
    /// <summary>
    /// Its first capture group is read as an integer in CollectRenamePlan to find the next free
    /// index in a page's content.
    /// </summary>
    private static readonly System.Text.RegularExpressions.Regex numberSuffixPattern;

    /// <summary>
    /// Matched against alternate text in RewriteModuleBody; a match causes that text to be replaced
    /// with a fixed value.
    /// </summary>
    private static readonly System.Text.RegularExpressions.Regex identifierPattern;

    /// <summary>
    /// Ordinal set of kinds that role mapping may resolve to; a kind already in it is never
    /// remapped.
    /// </summary>
    private static readonly System.Collections.Generic.HashSet<string> reservedNames;

    /// <summary>
    /// Ordinal set; each lookup used here also appears in reservedNames. A child of the secondary
    /// kind whose parent has one of these kinds gets its kind changed in NormalizeTypeNames.
    /// </summary>
    private static readonly System.Collections.Generic.HashSet<string> primitiveTypeNames;

    static NameScopeRewriter() {
        // Both patterns use CultureInvariant so matching does not depend on the thread culture.
        numberSuffixPattern = new System.Text.RegularExpressions.Regex(StringLookup.sfz(-1029294375), System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        identifierPattern = new System.Text.RegularExpressions.Regex(StringLookup.sfz(-1029294387), System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        reservedNames = new System.Collections.Generic.HashSet<string>(System.StringComparer.Ordinal) {
            StringLookup.sfz(-1029349482),
            StringLookup.sfz(-1029329530),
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
            StringLookup.sfz(-1029329441),
            StringLookup.sfz(-1029363458),
            StringLookup.sfz(-1029329554),
            StringLookup.sfz(-1029329451),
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
            StringLookup.sfz(-1029361699),
            StringLookup.sfz(-1029329583),
            StringLookup.sfz(-1029329763),
            StringLookup.sfz(-1029328388)
        };
        primitiveTypeNames = new System.Collections.Generic.HashSet<string>(System.StringComparer.Ordinal) {
            StringLookup.sfz(-1029349482),
            StringLookup.sfz(-1029329530),
            StringLookup.sfz(-1029329236),
            StringLookup.sfz(-1029304795),
            StringLookup.sfz(-1029329473),
            StringLookup.sfz(-1029329228),
            StringLookup.sfz(-1029329441)
        };
    }

    /// <summary>
    /// Widens each byte to one char with the same code (0–255), so regex match positions and digits
    /// line up byte for byte with the content stream.
    /// </summary>
    private static string BytesToText(byte[] bytes) {
        char[] chars = new char[bytes.Length];
        for (int i = 0; i < bytes.Length; i++) {
            chars[i] = (char) bytes[i];
        }
        return new string(chars);
    }

    /// <summary>
    /// Same as the full overload with no secondary-kind dropping and no preparation pass.
    /// </summary>
    public static void RewriteModule(LoadedPdfDocument document) {
        RewriteModule(document, false, false);
    }

    /// <summary>
    /// A null document is ignored. Any exception is caught and only traced with its type name and
    /// message. Edits made before the failure stay in the document, because every step mutates it
    /// in place.
    /// </summary>
    public static void RewriteModule(LoadedPdfDocument document, bool includeSecondary, bool prepare) {
        if (document == null) {
            return;
        }
        try {
            if (prepare) {
                PrepareModule(document);
            }
            RewriteModuleBody(document, includeSecondary);
        } catch (System.Exception ex) {
            System.Diagnostics.Trace.WriteLine(StringLookup.sfz(-1029294559) + ex.GetType().Name + StringLookup.sfz(-1029333770) + ex.Message);
        }
    }

    /// <summary>
    /// The order matters. ApplyTypeRenames runs first so CollectEntries sees complete child lists.
    /// Role mapping runs before NormalizeTypeNames, which tests the mapped kinds. Entries are
    /// grouped per page before any page content is rewritten. Cell scopes are added before row
    /// padding, so filler cells, which are not in entries, never get a scope.
    /// </summary>
    private static void RewriteModuleBody(LoadedPdfDocument document, bool includeSecondary) {
        if (document.GetRoot() == null) {
            return;
        }
        // The root is the dictionary stored under this key in the object returned by GetRoot; without
        // it nothing is changed.
        PropertyBag root = Unwrap(document.GetRoot().Get(StringLookup.sfz(-1029363490))) as PropertyBag;
        if (root == null) {
            return;
        }
        // Maps each page dictionary, by reference, to its position. Later steps use it to decide
        // which page a content index belongs to.
        System.Collections.Generic.Dictionary<PropertyBag, int> pageIndices = new System.Collections.Generic.Dictionary<PropertyBag, int>(new ReferenceNodeComparer());
        for (int i = 0; i < document.GetPages().GetCount(); i++) {
            PageSession page = document.GetPages()[i];
            if (page != null && page.GetRoot() != null) {
                pageIndices[page.GetRoot()] = i;
            }
        }
        ApplyTypeRenames(root);
        System.Collections.Generic.List<RenameEntry> entries = new System.Collections.Generic.List<RenameEntry>();
        // The root has no kind of its own, so it is not an entry, but top-level entries get it as
        // their Parent.
        CollectEntries(root, null, entries, 0);
        ApplyReservedNames(root, entries);
        NormalizeTypeNames(entries);
        System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<RenameEntry>> entriesByPage = GroupByIndex(entries, pageIndices);
        System.Collections.Generic.List<RenameEntry> noEntries = new System.Collections.Generic.List<RenameEntry>();
        for (int i = 0; i < document.GetPages().GetCount(); i++) {
            PageSession page = document.GetPages()[i];
            if (page == null || page.GetRoot() == null) {
                continue;
            }
            // Pages with no grouped entries still get their content cleaned and font maps
            // repaired, so they use a shared empty list.
            if (!entriesByPage.TryGetValue(i, out System.Collections.Generic.List<RenameEntry> pageEntries)) {
                pageEntries = noEntries;
            }
            // May detach entries (setting Removed) and add or remove index children; later steps
            // skip removed entries.
            CollectRenamePlan(page.GetRoot(), i, pageEntries, pageIndices, root, includeSecondary);
            ApplyNameMap(page.GetRoot());
        }
        foreach (RenameEntry entry in entries) {
            if (entry.Removed) {
                continue;
            }
            // After page processing, entries of this kind whose alternate text matches
            // identifierPattern get a fixed replacement text.
            if (entry.Kind == StringLookup.sfz(-1029329369)) {
                string alternate = GetTextValue(entry.Node.Get(StringLookup.sfz(-1029352985)));
                if (alternate != null && identifierPattern.IsMatch(alternate)) {
                    entry.Node[StringLookup.sfz(-1029352985)] = new EncodedText(StringLookup.sfz(-1029332414));
                }
            }
            string actualText = GetTextValue(entry.Node.Get(StringLookup.sfz(-1029423772)));
            // Actual text that is present but empty is removed; a missing value or a non-text
            // value is left alone.
            if (actualText != null && actualText.Length == 0) {
                entry.Node.Remove(StringLookup.sfz(-1029423772));
            }
        }
        ResolveDuplicateNames(entries);
        RenameCollectedEntries(entries);
    }

    /// <summary>
    /// Gathers entries on a throw-away list. For each entry of the first kind that has at least one
    /// child node with a kind other than the secondary kind, it changes the kind and removes two
    /// keys. RewriteModuleBody collects entries again afterwards, so the Kind fields here are not
    /// updated.
    /// </summary>
    private static void PrepareModule(LoadedPdfDocument document) {
        if (document.GetRoot() == null) {
            return;
        }
        PropertyBag root = Unwrap(document.GetRoot().Get(StringLookup.sfz(-1029363490))) as PropertyBag;
        if (root == null) {
            return;
        }
        System.Collections.Generic.List<RenameEntry> entries = new System.Collections.Generic.List<RenameEntry>();
        CollectEntries(root, null, entries, 0);
        foreach (RenameEntry entry in entries) {
            if (entry.Kind != StringLookup.sfz(-1029329369)) {
                continue;
            }
            bool hasTypedChild = false;
            foreach (NodeValue child in GetChildValues(entry.Node)) {
                PropertyBag childNode = Unwrap(child) as PropertyBag;
                string childKind = childNode != null ? GetStringValue(childNode.Get(StringLookup.sfz(-1029426928))) : null;
                // Children without a kind, or of the secondary kind, do not count; one qualifying
                // child is enough.
                if (childKind != null && childKind != StringLookup.sfz(-1029329359)) {
                    hasTypedChild = true;
                    break;
                }
            }
            if (hasTypedChild) {
                entry.Node[StringLookup.sfz(-1029426928)] = new NormalizedString(StringLookup.sfz(-1029329228));
                entry.Node.Remove(StringLookup.sfz(-1029352985));
                entry.Node.Remove(StringLookup.sfz(-1029434923));
            }
        }
    }

    /// <summary>
    /// Pads short table rows: for each live entry of the table kind, missing column slots in a row
    /// are filled with one empty cell appended at the row's end.
    /// </summary>
    private static void RenameCollectedEntries(System.Collections.Generic.List<RenameEntry> entries) {
        foreach (RenameEntry entry in entries) {
            if (entry.Removed) {
                continue;
            }
            if (entry.Kind != StringLookup.sfz(-1029329417)) {
                continue;
            }
            System.Collections.Generic.List<PropertyBag> rows = new System.Collections.Generic.List<PropertyBag>();
            // Rows are taken from direct children of the row kind and from rows one level down
            // inside the three section kinds; deeper nesting is not searched.
            foreach (NodeValue child in GetChildValues(entry.Node)) {
                PropertyBag childNode = Unwrap(child) as PropertyBag;
                string childKind = childNode != null ? GetStringValue(childNode.Get(StringLookup.sfz(-1029426928))) : null;
                if (childKind == StringLookup.sfz(-1029329561)) {
                    rows.Add(childNode);
                    continue;
                }
                if (childKind == StringLookup.sfz(-1029329437) || childKind == StringLookup.sfz(-1029329461) || childKind == StringLookup.sfz(-1029329425)) {
                    foreach (NodeValue grandChild in GetChildValues(childNode)) {
                        PropertyBag row = Unwrap(grandChild) as PropertyBag;
                        if (row == null) {
                            continue;
                        }
                        if (GetStringValue(row.Get(StringLookup.sfz(-1029426928))) == StringLookup.sfz(-1029329561)) {
                            rows.Add(row);
                        }
                    }
                }
            }
            // With fewer than two rows there is nothing to compare.
            if (rows.Count < 2) {
                continue;
            }
            int[] columnCounts = new int[rows.Count];
            // carriedColumns[r] holds the columns that row-spanning cells from earlier rows occupy
            // in row r. It has one extra slot so the array is never indexed past its end.
            int[] carriedColumns = new int[rows.Count + 1];
            for (int r = 0; r < rows.Count; r++) {
                int count = carriedColumns[r];
                foreach (NodeValue child in GetChildValues(rows[r])) {
                    PropertyBag cell = Unwrap(child) as PropertyBag;
                    string cellKind = cell != null ? GetStringValue(cell.Get(StringLookup.sfz(-1029426928))) : null;
                    // Only the two cell kinds are counted; other children of a row are ignored.
                    if (cellKind != StringLookup.sfz(-1029332431) && cellKind != StringLookup.sfz(-1029329203)) {
                        continue;
                    }
                    // Spans below 1, or missing ones (read as 0), count as 1.
                    int columnSpan = System.Math.Max(1, ReadMaxNumber(cell, StringLookup.sfz(-1029294517)));
                    int rowSpan = System.Math.Max(1, ReadMaxNumber(cell, StringLookup.sfz(-1029294471)));
                    count += columnSpan;
                    // Example: rows of 2, 1 and 1 cells where row 0's second cell spans 2 rows.
                    // Row 0 counts 2 and carries 1 into row 1, so row 1 counts 1+1=2 and row 2
                    // counts 1. The maximum is 2, so only row 2 gets one filler cell.
                    for (int k = 1; k < rowSpan && r + k < rows.Count; k++) {
                        carriedColumns[r + k] += columnSpan;
                    }
                }
                columnCounts[r] = count;
            }
            int maxColumns = 0;
            foreach (int count in columnCounts) {
                maxColumns = System.Math.Max(maxColumns, count);
            }
            for (int r = 0; r < rows.Count; r++) {
                // Rows already at the maximum, including ones over-counted by spans, get no
                // filler.
                int missing = maxColumns - columnCounts[r];
                if (missing > 0) {
                    PropertyBag filler = new PropertyBag();
                    // The filler is a new cell node whose parent is the row and whose child list
                    // is empty.
                    filler[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029352972));
                    filler[StringLookup.sfz(-1029426928)] = new NormalizedString(StringLookup.sfz(-1029332431));
                    filler[StringLookup.sfz(-1029426299)] = new ItemWrapper(rows[r]);
                    filler[StringLookup.sfz(-1029435931)] = new ValueList();
                    // A single missing column needs no span attribute. Example: 3 missing columns
                    // gives one filler cell with a column span of 3, owned by the table kind.
                    if (missing > 1) {
                        PropertyBag attributes = new PropertyBag();
                        attributes[StringLookup.sfz(-1029437410)] = new NormalizedString(StringLookup.sfz(-1029329417));
                        attributes[StringLookup.sfz(-1029294517)] = new NumericValue(missing);
                        filler[StringLookup.sfz(-1029434923)] = attributes;
                    }
                    AppendValue(rows[r], new ItemWrapper(filler));
                }
            }
        }
    }

    /// <summary>
    /// The attributes may be one dictionary or a list of them. For a list, the first positive value
    /// found wins, whatever comes after. Returns 0 when the key is absent everywhere.
    /// </summary>
    private static int ReadMaxNumber(PropertyBag node, string key) {
        NodeValue attributes = Unwrap(node.Get(StringLookup.sfz(-1029434923)));
        ValueList list = attributes as ValueList;
        if (list == null) {
            return ReadNumber(attributes as PropertyBag, key);
        }
        for (int i = 0; i < list.Count(); i++) {
            int value = ReadNumber(Unwrap(list[i]) as PropertyBag, key);
            if (value > 0) {
                return value;
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns 0 for a null node or a value that is not numeric, so callers treat both as "unset".
    /// </summary>
    private static int ReadNumber(PropertyBag node, string key) {
        NumericValue number = node != null ? Unwrap(node.Get(key)) as NumericValue : null;
        if (number == null) {
            return 0;
        }
        return number.ToInt32();
    }

    /// <summary>
    /// Adds a scope attribute to each live cell of one kind that has a parent and no scope yet.
    /// </summary>
    private static void ResolveDuplicateNames(System.Collections.Generic.List<RenameEntry> entries) {
        System.Collections.Generic.Dictionary<PropertyBag, RenameEntry> entriesByNode = new System.Collections.Generic.Dictionary<PropertyBag, RenameEntry>(new ReferenceNodeComparer());
        foreach (RenameEntry entry in entries) {
            // Only the first entry for a node is kept, so later duplicate entries for the same
            // node do not replace it in lookups.
            if (entriesByNode.ContainsKey(entry.Node)) {
                continue;
            }
            entriesByNode[entry.Node] = entry;
        }
        foreach (RenameEntry entry in entries) {
            if (entry.Removed) {
                continue;
            }
            // HasPlaceholderChild is true when a scope key is already present, so existing scopes
            // are never overwritten or duplicated.
            if (entry.Kind != StringLookup.sfz(-1029329203) || entry.Parent == null || HasPlaceholderChild(entry.Node)) {
                continue;
            }
            PropertyBag parent = entry.Parent;
            entriesByNode.TryGetValue(parent, out RenameEntry parentEntry);
            RenameEntry grandParentEntry = null;
            if (parentEntry != null && parentEntry.Parent != null) {
                entriesByNode.TryGetValue(parentEntry.Parent, out grandParentEntry);
            }
            // A cell counts as a header when its grandparent is the first section kind, or when no
            // sibling in its row has the other cell kind.
            bool inHeader = grandParentEntry != null && grandParentEntry.Kind == StringLookup.sfz(-1029329437);
            if (!inHeader) {
                inHeader = true;
                foreach (NodeValue sibling in GetChildValues(parent)) {
                    PropertyBag siblingNode = Unwrap(sibling) as PropertyBag;
                    if (siblingNode != null && GetStringValue(siblingNode.Get(StringLookup.sfz(-1029426928))) == StringLookup.sfz(-1029332431)) {
                        inHeader = false;
                        break;
                    }
                }
            }
            // Default scope. In a row that also holds other cells, the cell gets the alternative
            // scope only when it is the first child with a kind.
            string scope = StringLookup.sfz(-1029294489);
            if (!inHeader) {
                foreach (NodeValue sibling in GetChildValues(parent)) {
                    PropertyBag siblingNode = Unwrap(sibling) as PropertyBag;
                    if (siblingNode != null && siblingNode.ContainsKey(StringLookup.sfz(-1029426928))) {
                        if (!ReferenceEquals(siblingNode, entry.Node)) {
                            break;
                        }
                        scope = StringLookup.sfz(-1029294702);
                        break;
                    }
                }
            }
            PropertyBag attributes = new PropertyBag();
            attributes[StringLookup.sfz(-1029437410)] = new NormalizedString(StringLookup.sfz(-1029329417));
            attributes[StringLookup.sfz(-1029294692)] = new NormalizedString(scope);
            // New attributes are stored as a single dictionary when none exist. An existing single
            // value is wrapped in a list before the new one is appended, so earlier attributes are
            // kept.
            NodeValue existing = Unwrap(entry.Node.Get(StringLookup.sfz(-1029434923)));
            if (existing == null) {
                entry.Node[StringLookup.sfz(-1029434923)] = attributes;
                continue;
            }
            ValueList list = existing as ValueList;
            if (list == null) {
                list = new ValueList();
                list.Add(entry.Node.Get(StringLookup.sfz(-1029434923)));
            }
            list.Add(attributes);
            entry.Node[StringLookup.sfz(-1029434923)] = list;
        }
    }

    /// <summary>
    /// Despite the name, this checks the node's attributes, one dictionary or a list, for the scope
    /// key that ResolveDuplicateNames writes.
    /// </summary>
    private static bool HasPlaceholderChild(PropertyBag node) {
        NodeValue attributes = Unwrap(node.Get(StringLookup.sfz(-1029434923)));
        PropertyBag single = attributes as PropertyBag;
        if (single != null) {
            return single.ContainsKey(StringLookup.sfz(-1029294692));
        }
        ValueList list = attributes as ValueList;
        if (list == null) {
            return false;
        }
        for (int i = 0; i < list.Count(); i++) {
            PropertyBag item = Unwrap(list[i]) as PropertyBag;
            if (item != null && item.ContainsKey(StringLookup.sfz(-1029294692))) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Rewrites one page's content in three passes through ComparisonTables (FixMcids,
    /// RemoveMarkedContentMarkers, MarkArtifacts) and stores it only
    /// if a pass returned new bytes. It keeps the entries' index children in step with any
    /// reassignment, removal or drop.
    /// </summary>
    private static void CollectRenamePlan(PropertyBag page, int pageIndex, System.Collections.Generic.List<RenameEntry> entries, System.Collections.Generic.Dictionary<PropertyBag, int> pageIndices, PropertyBag root, bool includeSecondary) {
        byte[] content = ReadPayload(page);
        if (content == null || content.Length == 0) {
            return;
        }
        bool changed = false;
        int nextIndex = 0;
        // nextIndex becomes one more than the largest number captured by numberSuffixPattern. For
        // example, captures 0, 3 and 7 give 8, and no captures give 0.
        foreach (System.Text.RegularExpressions.Match match in numberSuffixPattern.Matches(BytesToText(content))) {
            if (int.TryParse(match.Groups[1].Value, out int value) && value >= nextIndex) {
                nextIndex = value + 1;
            }
        }
        System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, int>> reassigned = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, int>>();
        System.Collections.Generic.List<int> removed = new System.Collections.Generic.List<int>();
        byte[] updated = ComparisonTables.FixMcids(content, nextIndex, reassigned, removed);
        if (updated != null) {
            content = updated;
            changed = true;
            // Each pair maps an old index to a new one. The entry that owned the old index on this
            // page gains the new index as an extra child.
            foreach (System.Collections.Generic.KeyValuePair<int, int> pair in reassigned) {
                RenameEntry entry = FindEntryAt(entries, pageIndex, pair.Key, pageIndices);
                if (entry != null) {
                    AssignIndex(entry, pair.Value, pageIndex, pageIndices);
                }
            }
            foreach (int index in removed) {
                RenameEntry entry = FindEntryAt(entries, pageIndex, index, pageIndices);
                if (entry != null) {
                    RemoveIndex(entry, index, pageIndex, pageIndices);
                }
            }
        }
        System.Collections.Generic.Dictionary<int, bool> usage = ComparisonTables.GetPaintingByMcid(content);
        if (usage != null) {
            System.Collections.Generic.List<int> dropped = new System.Collections.Generic.List<int>();
            foreach (RenameEntry entry in entries) {
                // Operator precedence groups the condition as: skip removed entries, and skip
                // everything except the first kind, or the secondary kind when includeSecondary is
                // set.
                if (entry.Removed || entry.Kind != StringLookup.sfz(-1029329369) && (!includeSecondary || entry.Kind != StringLookup.sfz(-1029329359))) {
                    continue;
                }
                System.Collections.Generic.List<int> indices = CollectIndices(entry, pageIndex, pageIndices);
                // CollectIndices returns null when the entry has node children or indices from
                // another page, so only leaf entries wholly on this page can be dropped. An empty
                // list is skipped too.
                if (indices == null || indices.Count == 0) {
                    continue;
                }
                bool allUnused = true;
                foreach (int index in indices) {
                    // An index that is missing from the usage map counts as used, so an entry is
                    // dropped only when usage reports every one of its indices as false.
                    if (!usage.TryGetValue(index, out bool used) || used) {
                        allUnused = false;
                        break;
                    }
                }
                if (allUnused) {
                    dropped.AddRange(indices);
                    DetachEntry(entry, root);
                }
            }
            if (dropped.Count > 0) {
                // All dropped indices for the page are removed in one call after the loop, so the
                // content is rewritten once.
                byte[] stripped = ComparisonTables.RemoveMarkedContentMarkers(content, dropped);
                if (stripped != null) {
                    content = stripped;
                    changed = true;
                }
            }
        }
        // This last pass runs on every page, whether or not earlier passes changed anything.
        byte[] cleaned = ComparisonTables.MarkArtifacts(content, null, true);
        if (cleaned != null) {
            content = cleaned;
            changed = true;
        }
        if (changed) {
            WritePayload(page, content);
        }
    }

    /// <summary>
    /// Follows the role map from each non-reserved kind for at most 8 hops, which also ends any
    /// cycle in the map. Example: kind A maps to B, which maps to reserved C, so the node's kind
    /// and entry.Kind both become C. A chain that ends unmapped, or still not reserved after 8
    /// hops, leaves the kind unchanged.
    /// </summary>
    private static void ApplyReservedNames(PropertyBag root, System.Collections.Generic.List<RenameEntry> entries) {
        PropertyBag roleMap = Unwrap(root.Get(StringLookup.sfz(-1029329218))) as PropertyBag;
        if (roleMap == null) {
            return;
        }
        foreach (RenameEntry entry in entries) {
            if (reservedNames.Contains(entry.Kind)) {
                continue;
            }
            string mapped = entry.Kind;
            for (int i = 0; i < 8 && mapped != null && !reservedNames.Contains(mapped); i++) {
                mapped = GetStringValue(roleMap.Get(mapped));
            }
            if (mapped != null && reservedNames.Contains(mapped)) {
                entry.Node[StringLookup.sfz(-1029426928)] = new NormalizedString(mapped);
                entry.Kind = mapped;
            }
        }
    }

    /// <summary>
    /// Uses three passes over entries. The first snapshots each node's kind. The second changes
    /// secondary-kind children of nodes with a primitive type name. The third wraps the disallowed
    /// children of list entries.
    /// </summary>
    private static void NormalizeTypeNames(System.Collections.Generic.List<RenameEntry> entries) {
        System.Collections.Generic.Dictionary<PropertyBag, string> kinds = new System.Collections.Generic.Dictionary<PropertyBag, string>(new ReferenceNodeComparer());
        foreach (RenameEntry entry in entries) {
            kinds[entry.Node] = entry.Kind;
        }
        foreach (RenameEntry entry in entries) {
            if (entry.Kind != StringLookup.sfz(-1029329359)) {
                continue;
            }
            // The root is not in kinds, so top-level entries never match here.
            if (entry.Parent != null && kinds.TryGetValue(entry.Parent, out string parentKind) && primitiveTypeNames.Contains(parentKind)) {
                entry.Node[StringLookup.sfz(-1029426928)] = new NormalizedString(StringLookup.sfz(-1029426299));
                entry.Kind = StringLookup.sfz(-1029426299);
                kinds[entry.Node] = StringLookup.sfz(-1029426299);
            }
        }
        foreach (RenameEntry entry in entries) {
            if (entry.Kind != StringLookup.sfz(-1029436472)) {
                continue;
            }
            // A single child value is replaced by a one-element list so slots can be swapped by
            // index.
            ValueList children = Unwrap(entry.Node.Get(StringLookup.sfz(-1029435931))) as ValueList;
            if (children == null) {
                NodeValue single = entry.Node.Get(StringLookup.sfz(-1029435931));
                if (single == null) {
                    continue;
                }
                children = new ValueList();
                children.Add(single);
                entry.Node[StringLookup.sfz(-1029435931)] = children;
            }
            for (int i = 0; i < children.Count(); i++) {
                PropertyBag child = Unwrap(children[i]) as PropertyBag;
                string childKind = child != null ? GetStringValue(child.Get(StringLookup.sfz(-1029426928))) : null;
                // Children without a kind, and those of the three allowed kinds, stay in place.
                // The list kind itself is allowed so nested lists are kept as direct children.
                if (childKind == null || childKind == StringLookup.sfz(-1029329330) || childKind == StringLookup.sfz(-1029436472) || childKind == StringLookup.sfz(-1029329326)) {
                    continue;
                }
                // The new item takes over the child's old parent reference, so the inserted pair
                // sits where the child was. Example: [item, P] becomes [item, newItem], with
                // newItem containing a body that contains P.
                NodeValue parentReference = child.Get(StringLookup.sfz(-1029426299));
                PropertyBag item = new PropertyBag();
                item[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029352972));
                item[StringLookup.sfz(-1029426928)] = new NormalizedString(StringLookup.sfz(-1029329330));
                if (parentReference != null) {
                    item[StringLookup.sfz(-1029426299)] = parentReference;
                }
                ItemWrapper itemReference = new ItemWrapper(item);
                PropertyBag body = new PropertyBag();
                body[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029352972));
                body[StringLookup.sfz(-1029426928)] = new NormalizedString(StringLookup.sfz(-1029329403));
                body[StringLookup.sfz(-1029426299)] = itemReference;
                ItemWrapper bodyReference = new ItemWrapper(body);
                ValueList bodyChildren = new ValueList();
                bodyChildren.Add(children[i]);
                body[StringLookup.sfz(-1029435931)] = bodyChildren;
                ValueList itemChildren = new ValueList();
                itemChildren.Add(bodyReference);
                item[StringLookup.sfz(-1029435931)] = itemChildren;
                // The original child is re-parented to the body so its parent link matches its new
                // position.
                child[StringLookup.sfz(-1029426299)] = bodyReference;
                foreach (RenameEntry other in entries) {
                    if (ReferenceEquals(other.Node, child)) {
                        other.Parent = body;
                    }
                }
                // Removing then inserting at i keeps the list length, so the loop index stays
                // valid.
                children.RemoveAt(i);
                children.Insert(i, itemReference);
            }
        }
    }

    /// <summary>
    /// Depth-first and pre-order, so parents come before their children in entries. Recursion only
    /// enters children that have a kind key, and stops below depth 128.
    /// </summary>
    private static void CollectEntries(PropertyBag node, PropertyBag parent, System.Collections.Generic.List<RenameEntry> entries, int depth) {
        if (node == null || depth > 128) {
            return;
        }
        string kind = GetStringValue(node.Get(StringLookup.sfz(-1029426928)));
        if (kind != null) {
            entries.Add(new RenameEntry {
                Node = node,
                Parent = parent,
                Kind = kind
            });
        }
        foreach (NodeValue child in GetChildValues(node)) {
            if (Unwrap(child) is PropertyBag childNode && childNode.ContainsKey(StringLookup.sfz(-1029426928))) {
                CollectEntries(childNode, node, entries, depth + 1);
            }
        }
    }

    /// <summary>
    /// Yields the values of the children key. A single non-list value is yielded as one child, and
    /// a missing key yields nothing.
    /// </summary>
    private static System.Collections.Generic.IEnumerable<NodeValue> GetChildValues(PropertyBag node) {
        if (node == null) {
            yield break;
        }
        NodeValue children = node.Get(StringLookup.sfz(-1029435931));
        ValueList list = Unwrap(children) as ValueList;
        if (list == null) {
            if (children != null) {
                yield return children;
            }
            yield break;
        }
        for (int i = 0; i < list.Count(); i++) {
            yield return list[i];
        }
    }

    /// <summary>
    /// The page comes from the child's own page key when the child is a reference dictionary,
    /// otherwise from the entry node's page key. Returns -1 when neither resolves to a known page.
    /// </summary>
    private static int ResolveIndex(RenameEntry entry, NodeValue value, System.Collections.Generic.Dictionary<PropertyBag, int> pageIndices) {
        PropertyBag item = Unwrap(value) as PropertyBag;
        PropertyBag page = null;
        if (item != null) {
            page = Unwrap(item.Get(StringLookup.sfz(-1029353064))) as PropertyBag;
        }
        if (page == null) {
            page = Unwrap(entry.Node.Get(StringLookup.sfz(-1029353064))) as PropertyBag;
        }
        if (page == null || !pageIndices.TryGetValue(page, out int index)) {
            return -1;
        }
        return index;
    }

    /// <summary>
    /// Accepts a bare number or a reference dictionary of the form AssignIndex builds, meaning a
    /// matching type value with a numeric index. Anything else returns -1.
    /// </summary>
    private static int ReadIndexValue(NodeValue value) {
        NodeValue resolved = Unwrap(value);
        NumericValue number = resolved as NumericValue;
        if (number != null) {
            return (int) number.ToSingle();
        }
        PropertyBag reference = resolved as PropertyBag;
        if (reference != null && GetStringValue(reference.Get(StringLookup.sfz(-1029353013))) == StringLookup.sfz(-1029329191)) {
            NumericValue index = Unwrap(reference.Get(StringLookup.sfz(-1029328309))) as NumericValue;
            if (index != null) {
                return (int) index.ToSingle();
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns null as soon as a child is a node with a kind, is not an index, or belongs to
    /// another page. Callers therefore only see entries whose children are all indices on this
    /// page.
    /// </summary>
    private static System.Collections.Generic.List<int> CollectIndices(RenameEntry entry, int pageIndex, System.Collections.Generic.Dictionary<PropertyBag, int> pageIndices) {
        System.Collections.Generic.List<int> indices = new System.Collections.Generic.List<int>();
        foreach (NodeValue child in GetChildValues(entry.Node)) {
            PropertyBag childNode = Unwrap(child) as PropertyBag;
            if (childNode != null && childNode.ContainsKey(StringLookup.sfz(-1029426928))) {
                return null;
            }
            int index = ReadIndexValue(child);
            if (index < 0) {
                return null;
            }
            if (ResolveIndex(entry, child, pageIndices) != pageIndex) {
                return null;
            }
            indices.Add(index);
        }
        return indices;
    }

    /// <summary>
    /// An entry is listed once under every page its indices resolve to. seenPages stops it being
    /// added twice for the same page, so an entry spanning pages appears in several groups.
    /// </summary>
    private static System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<RenameEntry>> GroupByIndex(System.Collections.Generic.List<RenameEntry> entries, System.Collections.Generic.Dictionary<PropertyBag, int> pageIndices) {
        System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<RenameEntry>> groups = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<RenameEntry>>();
        System.Collections.Generic.HashSet<int> seenPages = new System.Collections.Generic.HashSet<int>();
        foreach (RenameEntry entry in entries) {
            seenPages.Clear();
            foreach (NodeValue child in GetChildValues(entry.Node)) {
                if (ReadIndexValue(child) < 0) {
                    continue;
                }
                int page = ResolveIndex(entry, child, pageIndices);
                if (page >= 0 && seenPages.Add(page)) {
                    if (!groups.TryGetValue(page, out System.Collections.Generic.List<RenameEntry> group)) {
                        groups[page] = group = new System.Collections.Generic.List<RenameEntry>();
                    }
                    group.Add(entry);
                }
            }
        }
        return groups;
    }

    /// <summary>
    /// Linear scan that returns the first live entry owning the index on that page, or null when
    /// none does.
    /// </summary>
    private static RenameEntry FindEntryAt(System.Collections.Generic.List<RenameEntry> entries, int pageIndex, int index, System.Collections.Generic.Dictionary<PropertyBag, int> pageIndices) {
        foreach (RenameEntry entry in entries) {
            if (entry.Removed) {
                continue;
            }
            foreach (NodeValue child in GetChildValues(entry.Node)) {
                if (ReadIndexValue(child) == index && ResolveIndex(entry, child, pageIndices) == pageIndex) {
                    return entry;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Uses a bare number when the entry's own page is the target page. Otherwise it builds a
    /// reference dictionary naming the target page. Nothing is added when no page has that index.
    /// </summary>
    private static void AssignIndex(RenameEntry entry, int index, int pageIndex, System.Collections.Generic.Dictionary<PropertyBag, int> pageIndices) {
        PropertyBag page = Unwrap(entry.Node.Get(StringLookup.sfz(-1029353064))) as PropertyBag;
        NodeValue value;
        if (page != null && pageIndices.TryGetValue(page, out int entryPage) && entryPage == pageIndex) {
            value = new NumericValue(index);
        } else {
            PropertyBag targetPage = null;
            foreach (System.Collections.Generic.KeyValuePair<PropertyBag, int> pair in pageIndices) {
                if (pair.Value == pageIndex) {
                    targetPage = pair.Key;
                    break;
                }
            }
            if (targetPage == null) {
                return;
            }
            PropertyBag reference = new PropertyBag();
            reference[StringLookup.sfz(-1029353013)] = new NormalizedString(StringLookup.sfz(-1029329191));
            reference[StringLookup.sfz(-1029353064)] = new ItemWrapper(targetPage);
            reference[StringLookup.sfz(-1029328309)] = new NumericValue(index);
            value = reference;
        }
        GetOrCreateList(entry.Node).Add(value);
    }

    /// <summary>
    /// Walks backwards so removing an item does not shift the ones not yet checked. Every matching
    /// copy is removed.
    /// </summary>
    private static void RemoveIndex(RenameEntry entry, int index, int pageIndex, System.Collections.Generic.Dictionary<PropertyBag, int> pageIndices) {
        ValueList children = GetOrCreateList(entry.Node);
        for (int i = children.Count() - 1; i >= 0; i--) {
            if (ReadIndexValue(children[i]) == index && ResolveIndex(entry, children[i], pageIndices) == pageIndex) {
                children.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Also stores the list back on the node, so even an absent children key becomes an empty list
    /// after this call.
    /// </summary>
    private static ValueList GetOrCreateList(PropertyBag node) {
        NodeValue value = Unwrap(node.Get(StringLookup.sfz(-1029435931)));
        ValueList list = value as ValueList;
        if (list != null) {
            return list;
        }
        list = new ValueList();
        if (value != null) {
            list.Add(node.Get(StringLookup.sfz(-1029435931)));
        }
        node[StringLookup.sfz(-1029435931)] = list;
        return list;
    }

    /// <summary>
    /// Marks the entry removed first so later passes skip it. It then removes every reference to
    /// the node from its parent's children and clears it from the parent tree.
    /// </summary>
    private static void DetachEntry(RenameEntry entry, PropertyBag root) {
        entry.Removed = true;
        if (entry.Parent != null) {
            ValueList siblings = GetOrCreateList(entry.Parent);
            for (int i = siblings.Count() - 1; i >= 0; i--) {
                if (ReferenceEquals(Unwrap(siblings[i]), entry.Node)) {
                    siblings.RemoveAt(i);
                }
            }
        }
        PropertyBag parentTree = Unwrap(root.Get(StringLookup.sfz(-1029353085))) as PropertyBag;
        if (parentTree != null) {
            ReplaceChildren(parentTree, entry.Node, 0);
        }
    }

    /// <summary>
    /// The numbers array holds key/value pairs, so only odd positions are values. A match is
    /// swapped for an EmptyValue rather than removed, which keeps the pairs aligned. Recursion
    /// follows the kids key and stops below depth 32.
    /// </summary>
    private static void ReplaceChildren(PropertyBag tree, PropertyBag target, int depth) {
        if (tree == null || depth > 32) {
            return;
        }
        ValueList numbers = Unwrap(tree.Get(StringLookup.sfz(-1029353038))) as ValueList;
        if (numbers != null) {
            for (int i = 1; i < numbers.Count(); i += 2) {
                NodeValue value = Unwrap(numbers[i]);
                if (ReferenceEquals(value, target)) {
                    numbers.RemoveAt(i);
                    numbers.Insert(i, new EmptyValue());
                    continue;
                }
                ValueList inner = value as ValueList;
                if (inner == null) {
                    continue;
                }
                for (int j = 0; j < inner.Count(); j++) {
                    if (ReferenceEquals(Unwrap(inner[j]), target)) {
                        inner.RemoveAt(j);
                        inner.Insert(j, new EmptyValue());
                    }
                }
            }
        }
        ValueList kids = Unwrap(tree.Get(StringLookup.sfz(-1029351516))) as ValueList;
        if (kids != null) {
            for (int i = 0; i < kids.Count(); i++) {
                ReplaceChildren(Unwrap(kids[i]) as PropertyBag, target, depth + 1);
            }
        }
    }

    /// <summary>
    /// For each font in the page's resources whose base name has a glyph map, it rewrites
    /// single-character entries of the font's code map that fall in a fixed range. The stream is
    /// re-encoded only when something changed.
    /// </summary>
    private static void ApplyNameMap(PropertyBag page) {
        PropertyBag resources = Unwrap(page.Get(StringLookup.sfz(-1029361722))) as PropertyBag;
        PropertyBag fonts = resources != null ? Unwrap(resources.Get(StringLookup.sfz(-1029361692))) as PropertyBag : null;
        if (fonts == null) {
            return;
        }
        // The keys are copied first so the loop does not enumerate the live key collection of the
        // font dictionary.
        foreach (NormalizedString key in new System.Collections.Generic.List<NormalizedString>(fonts.GetKeys())) {
            PropertyBag font = Unwrap(fonts[key]) as PropertyBag;
            if (font == null) {
                continue;
            }
            string baseName = GetStringValue(font.Get(StringLookup.sfz(-1029433742))) ?? string.Empty;
            // Everything up to and including the first '+' is dropped before the lookup.
            int plus = baseName.IndexOf('+');
            if (plus >= 0) {
                baseName = baseName.Substring(plus + 1);
            }
            int[] glyphMap = SymbolFontUnicodeMap.GetUnicodeMap(baseName);
            if (glyphMap == null) {
                continue;
            }
            PdfStreamObject stream = Unwrap(font.Get(StringLookup.sfz(-1029433719))) as PdfStreamObject;
            if (stream == null) {
                continue;
            }
            stream.Decode();
            System.Collections.Generic.Dictionary<int, string> codes = ResourceDecoder.CodeMapParser.ParseMap(stream.GetRawBytes());
            bool changed = false;
            // Keys are copied so values in codes can be reassigned inside the loop.
            foreach (int code in new System.Collections.Generic.List<int>(codes.Keys)) {
                string text = codes[code];
                if (text == null || text.Length != 1) {
                    continue;
                }
                int character = text[0];
                // Only characters 61472–61695 are remapped, indexing glyphMap at 32–255, so
                // glyphMap must have at least 256 entries. Example: 61473 reads glyphMap[33]; a
                // result of 0 or less leaves the entry as it was.
                if (character >= 61472 && character <= 61695) {
                    int mapped = glyphMap[character - 61440];
                    if (mapped > 0) {
                        codes[code] = ((char) mapped).ToString();
                        changed = true;
                    }
                }
            }
            if (changed) {
                // Same steps as WriteBytes: clear two keys, then store the serialized map.
                stream.Remove(StringLookup.sfz(-1029361954));
                stream.Remove(StringLookup.sfz(-1029361971));
                stream.SetData(ResourceDecoder.CodeMapParser.SerializeMap(codes));
            }
        }
    }

    /// <summary>
    /// Concatenates every content stream of the page, in order, with a newline byte after each, so
    /// the last token of one stream cannot merge with the first of the next. Returns null only when
    /// no stream produced data; an empty stream still adds the newline.
    /// </summary>
    internal static byte[] ReadPayload(PropertyBag page) {
        NodeValue contents = Unwrap(page.Get(StringLookup.sfz(-1029361730)));
        System.IO.MemoryStream buffer = new System.IO.MemoryStream();
        ValueList list = contents as ValueList;
        if (list != null) {
            for (int i = 0; i < list.Count(); i++) {
                WriteBlock(buffer, Unwrap(list[i]) as PdfStreamObject);
            }
        } else {
            WriteBlock(buffer, contents as PdfStreamObject);
        }
        if (buffer.Length <= 0L) {
            return null;
        }
        return buffer.ToArray();
    }

    /// <summary>
    /// A null block or null data adds nothing, not even the separator.
    /// </summary>
    private static void WriteBlock(System.IO.MemoryStream buffer, PdfStreamObject block) {
        if (block == null) {
            return;
        }
        block.Decode();
        byte[] data = block.GetRawBytes();
        if (data == null) {
            return;
        }
        buffer.Write(data, 0, data.Length);
        buffer.WriteByte(10);
    }

    /// <summary>
    /// Writes the combined content back into one stream. For a list, the first stream receives the
    /// data, the other streams are emptied, and the page's contents become a single reference to
    /// that stream.
    /// </summary>
    internal static void WritePayload(PropertyBag page, byte[] data) {
        NodeValue contents = Unwrap(page.Get(StringLookup.sfz(-1029361730)));
        PdfStreamObject target = contents as PdfStreamObject;
        ValueList list = contents as ValueList;
        if (target == null && list != null && list.Count() > 0) {
            target = Unwrap(list[0]) as PdfStreamObject;
            for (int i = 1; i < list.Count(); i++) {
                PdfStreamObject other = Unwrap(list[i]) as PdfStreamObject;
                if (other != null) {
                    WriteBytes(other, new byte[0]);
                }
            }
        }
        // When there is no usable first stream, or no contents at all, a new stream with an empty
        // dictionary replaces the contents.
        if (target == null) {
            page[StringLookup.sfz(-1029361730)] = new ItemWrapper(new PdfStreamObject(new PropertyBag(), data));
            return;
        }
        WriteBytes(target, data);
        if (list != null) {
            page[StringLookup.sfz(-1029361730)] = new ItemWrapper(target);
        }
    }

    /// <summary>
    /// The two keys are removed before the new bytes are stored, the same way ApplyNameMap stores a
    /// rewritten map.
    /// </summary>
    private static void WriteBytes(PdfStreamObject stream, byte[] data) {
        stream.Decode();
        stream.Remove(StringLookup.sfz(-1029361954));
        stream.Remove(StringLookup.sfz(-1029361971));
        stream.SetData(data);
    }

    /// <summary>
    /// Walks upward from every value in the parent tree through each node's parent key. Any node
    /// reached through an ItemWrapper but missing from its parent's child set is appended to that
    /// parent's children. This makes the child lists complete before CollectEntries walks them.
    /// </summary>
    private static void ApplyTypeRenames(PropertyBag root) {
        PropertyBag parentTree = Unwrap(root.Get(StringLookup.sfz(-1029353085))) as PropertyBag;
        if (parentTree == null) {
            return;
        }
        System.Collections.Generic.List<NodeValue> values = new System.Collections.Generic.List<NodeValue>();
        CollectValues(parentTree, values, 0);
        System.Collections.Generic.HashSet<PropertyBag> visited = new System.Collections.Generic.HashSet<PropertyBag>(new ReferenceNodeComparer());
        System.Collections.Generic.Dictionary<PropertyBag, System.Collections.Generic.HashSet<PropertyBag>> childSets = new System.Collections.Generic.Dictionary<PropertyBag, System.Collections.Generic.HashSet<PropertyBag>>(new ReferenceNodeComparer());
        foreach (NodeValue value in values) {
            NodeValue reference = value;
            PropertyBag node = Unwrap(reference) as PropertyBag;
            PropertyBag parent;
            // visited is shared across all starting values, so each node's chain is followed once.
            // The walk also stops at depth 64 or at a node with no parent.
            for (int depth = 0; node != null && depth < 64 && visited.Add(node); node = parent, depth++) {
                NodeValue parentReference = node.Get(StringLookup.sfz(-1029426299));
                parent = Unwrap(parentReference) as PropertyBag;
                if (parent == null) {
                    break;
                }
                if (!childSets.TryGetValue(parent, out System.Collections.Generic.HashSet<PropertyBag> children)) {
                    // Child sets are cached per parent and updated on append, so a node reached
                    // from several values is appended only once.
                    childSets[parent] = children = GetChildNodes(parent);
                }
                if (!children.Contains(node) && reference is ItemWrapper) {
                    AppendValue(parent, reference);
                    children.Add(node);
                }
                // The climb stops at a parent whose kind is not a name, such as the root, so nodes
                // above it are not touched.
                if (!(parent.Get(StringLookup.sfz(-1029426928)) is NormalizedString)) {
                    break;
                }
                reference = parentReference;
            }
        }
    }

    /// <summary>
    /// Flattens the parent tree's values: odd positions of each numbers array, with inner arrays
    /// expanded item by item. It recurses through the kids key and stops below depth 32.
    /// </summary>
    private static void CollectValues(PropertyBag tree, System.Collections.Generic.List<NodeValue> values, int depth) {
        if (tree == null || depth > 32) {
            return;
        }
        ValueList numbers = Unwrap(tree.Get(StringLookup.sfz(-1029353038))) as ValueList;
        if (numbers != null) {
            for (int i = 1; i < numbers.Count(); i += 2) {
                ValueList inner = Unwrap(numbers[i]) as ValueList;
                if (inner == null) {
                    values.Add(numbers[i]);
                    continue;
                }
                for (int j = 0; j < inner.Count(); j++) {
                    values.Add(inner[j]);
                }
            }
        }
        ValueList kids = Unwrap(tree.Get(StringLookup.sfz(-1029351516))) as ValueList;
        if (kids != null) {
            for (int i = 0; i < kids.Count(); i++) {
                CollectValues(Unwrap(kids[i]) as PropertyBag, values, depth + 1);
            }
        }
    }

    /// <summary>
    /// Reference-identity set of the node's child dictionaries. Non-dictionary children such as
    /// numbers are left out.
    /// </summary>
    private static System.Collections.Generic.HashSet<PropertyBag> GetChildNodes(PropertyBag node) {
        System.Collections.Generic.HashSet<PropertyBag> result = new System.Collections.Generic.HashSet<PropertyBag>(new ReferenceNodeComparer());
        NodeValue children = node.Get(StringLookup.sfz(-1029435931));
        ValueList list = Unwrap(children) as ValueList;
        if (list == null) {
            PropertyBag single = Unwrap(children) as PropertyBag;
            if (single != null) {
                result.Add(single);
            }
            return result;
        }
        for (int i = 0; i < list.Count(); i++) {
            PropertyBag item = Unwrap(list[i]) as PropertyBag;
            if (item != null) {
                result.Add(item);
            }
        }
        return result;
    }

    /// <summary>
    /// Turns a single child into a list before appending. A single EmptyValue child is dropped
    /// rather than kept alongside the new value.
    /// </summary>
    private static void AppendValue(PropertyBag node, NodeValue value) {
        NodeValue children = node.Get(StringLookup.sfz(-1029435931));
        ValueList list = Unwrap(children) as ValueList;
        if (list == null) {
            list = new ValueList();
            if (children != null && !(Unwrap(children) is EmptyValue)) {
                list.Add(children);
            }
            node[StringLookup.sfz(-1029435931)] = list;
        }
        list.Add(value);
    }

    /// <summary>
    /// Returns null unless the unwrapped value is a NormalizedString, so every kind comparison
    /// treats other value types as "no kind".
    /// </summary>
    private static string GetStringValue(NodeValue value) {
        NormalizedString name = Unwrap(value) as NormalizedString;
        if (name is null) {
            return null;
        }
        return name.GetName();
    }

    /// <summary>
    /// Returns null unless the unwrapped value is EncodedText.
    /// </summary>
    private static string GetTextValue(NodeValue value) {
        EncodedText text = Unwrap(value) as EncodedText;
        if (text == null) {
            return null;
        }
        return text.GetText();
    }

    /// <summary>
    /// Every read goes through here before type tests, so callers handle wrapped and direct values
    /// the same way.
    /// </summary>
    private static NodeValue Unwrap(NodeValue value) {
        return PdfReader.Resolve(value);
    }

    /// <summary>
    /// Compares by identity, so distinct nodes with equal content stay separate keys and lookups
    /// never rely on PropertyBag's own equality.
    /// </summary>
    private sealed class ReferenceNodeComparer : System.Collections.Generic.IEqualityComparer<PropertyBag> {
        public bool Equals(PropertyBag first, PropertyBag second) => ReferenceEquals(first, second);
        public int GetHashCode(PropertyBag node) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(node);
    }

    /// <summary>
    /// Links a tree node to its kind. Kind must be updated together with the node's kind key.
    /// Parent is the node CollectEntries came from, which is the root for top-level entries.
    /// Removed is set only by DetachEntry.
    /// </summary>
    private sealed class RenameEntry {
        public PropertyBag Node;

        public PropertyBag Parent;

        public string Kind;

        public bool Removed;
    }
}
