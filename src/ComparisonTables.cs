/*
 * Groups small mutable data holders for measuring and laying out elements: a size result, tree
 * nodes linked by parent and child indexes, per-element state, and row and column keys; and the
 * functions that read and rewrite the marked content (MCIDs, artifacts, XObject names, shown
 * strings) of content streams for the structure tree copy and merge.
 */
using System;
using System.Collections.Generic;

internal static class ComparisonTables
{
    internal sealed class MeasureResult
    {
        public int Width;
        public int Height;
        /// <summary>
        /// -1 stays until an offset is assigned, which keeps 0 available as a real offset.
        /// </summary>
        public int Offset = -1;
    }

    private sealed class LayoutNode
    {
        public int Depth;
        public int Length;
        /// <summary>
        /// The index fields hold -1 until they are set, so a node with no parent or children is
        /// distinct from one linked at index 0.
        /// </summary>
        public int ParentIndex = -1;
        public int FirstChildIndex = -1;
        public int LastChildIndex = -1;
        public bool IsLeaf;
        public bool IsRoot;
        public bool IsVisited;
        /// <summary>
        /// Children is readonly, so the list can be filled or cleared but never replaced.
        /// </summary>
        public readonly List<LayoutNode> Children = new List<LayoutNode>();
    }

    private sealed class ElementState
    {
        public bool isHidden;
        public bool isEnabled;
        /// <summary>
        /// Each position field starts at -1 so an unset position is never confused with the first
        /// row, column or slot at index 0.
        /// </summary>
        public int rowIndex = -1;
        public int columnIndex = -1;
        public int zOrder = -1;
        public int groupIndex = -1;
        public int siblingIndex = -1;
        public bool isFocusable;
        public string styleName;
    }

    internal sealed class RowKey
    {
        public int Row;
        public int Column;
        public string Label;
    }

    private sealed class ColumnKey
    {
        public int Index;
        public int Priority;
        public string Name;
    }

    // The content-stream functions below read a page or form content stream as operators with
    // their operand spans, find its marked-content sequences (BMC/BDC ... EMC, with the /MCID of
    // a BDC property list) and rewrite byte ranges of it. They return null where nothing changed.

    /// <summary>
    /// One operator of a content stream: its name, the byte span from its first operand to its
    /// end, and the spans of its operands.
    /// </summary>
    private sealed class ContentOp
    {
        public string Name;
        public int Start;
        public int End;
        public List<int[]> Operands;
    }

    /// <summary>
    /// One marked-content sequence: the indexes of its begin and end operators (End is -1 when
    /// the stream does not close it), its MCID (-1 when none) with the span of the number, and
    /// whether it paints anything or sits inside a sequence with an MCID.
    /// </summary>
    private sealed class MarkedSpan
    {
        public int Begin;
        public int End = -1;
        public int Mcid = -1;
        public int McidStart;
        public int McidEnd;
        public bool Paints;
        public bool InsideMcid;
    }

    private static readonly System.Text.Encoding Latin1 = System.Text.Encoding.GetEncoding(28591);

    private static int SkipSpace(byte[] d, int i)
    {
        while (i < d.Length)
        {
            if (d[i] == '%')
            {
                while (i < d.Length && d[i] != 10 && d[i] != 13)
                    i++;
            }
            else if (ObjectReader.IsWhiteSpace(d[i]))
                i++;
            else
                break;
        }
        return i;
    }

    /// <summary>
    /// The offset just after the value that starts at i: a literal or hex string, a name, a
    /// dictionary or array (with what they hold), or a bare word.
    /// </summary>
    private static int SkipValue(byte[] d, int i)
    {
        int n = d.Length;
        byte c = d[i];
        if (c == '(')
        {
            int depth = 0;
            for (; i < n; i++)
            {
                if (d[i] == '\\')
                    i++;
                else if (d[i] == '(')
                    depth++;
                else if (d[i] == ')' && --depth == 0)
                    return i + 1;
            }
            return n;
        }
        if (c == '<' && i + 1 < n && d[i + 1] == '<')
        {
            i += 2;
            while ((i = SkipSpace(d, i)) < n)
            {
                if (d[i] == '>' && i + 1 < n && d[i + 1] == '>')
                    return i + 2;
                i = SkipValue(d, i);
            }
            return n;
        }
        if (c == '<')
        {
            while (i < n && d[i] != '>')
                i++;
            return Math.Min(i + 1, n);
        }
        if (c == '[')
        {
            i++;
            while ((i = SkipSpace(d, i)) < n)
            {
                if (d[i] == ']')
                    return i + 1;
                i = SkipValue(d, i);
            }
            return n;
        }
        if (c == '/')
            i++;
        else if (ObjectReader.IsDelimiter(c))
            return i + 1;
        while (i < n && !ObjectReader.IsWhiteSpace(d[i]) && !ObjectReader.IsDelimiter(d[i]))
            i++;
        return i;
    }

    /// <summary>
    /// The operators of the stream in order. An inline image (BI ... ID data EI) is one operator.
    /// </summary>
    private static List<ContentOp> ReadOps(byte[] d)
    {
        List<ContentOp> ops = new List<ContentOp>();
        List<int[]> operands = new List<int[]>();
        int i = 0;
        while ((i = SkipSpace(d, i)) < d.Length)
        {
            int start = i;
            byte c = d[i];
            i = SkipValue(d, i);
            bool word = !ObjectReader.IsDelimiter(c) && !(c >= '0' && c <= '9') && c != '-' && c != '+' && c != '.';
            string text = word ? Latin1.GetString(d, start, i - start) : null;
            if (!word || text == "true" || text == "false" || text == "null")
            {
                if (c != ')' && c != ']' && c != '>' && c != '{' && c != '}')
                    operands.Add(new int[] { start, i });
                continue;
            }
            ContentOp op = new ContentOp { Name = text, Start = operands.Count > 0 ? operands[0][0] : start, End = i, Operands = operands };
            if (text == "BI")
            {
                // The image data after ID is skipped up to an EI that stands alone between
                // white-space bytes.
                int data = IndexOfWord(d, i, "ID");
                int end = data < 0 ? d.Length : IndexOfWord(d, data + 3, "EI");
                op.End = end < 0 ? d.Length : end + 2;
                i = op.End;
            }
            ops.Add(op);
            operands = new List<int[]>();
        }
        return ops;
    }

    private static int IndexOfWord(byte[] d, int from, string word)
    {
        for (int i = from; i + 1 < d.Length; i++)
        {
            if (d[i] == word[0] && d[i + 1] == word[1] && (i == 0 || ObjectReader.IsWhiteSpace(d[i - 1])) && (i + 2 >= d.Length || ObjectReader.IsWhiteSpace(d[i + 2])))
                return i;
        }
        return -1;
    }

    private static bool IsPainting(string op)
    {
        switch (op)
        {
            case "Tj": case "TJ": case "'": case "\"": case "S": case "s": case "f": case "F": case "f*":
            case "B": case "B*": case "b": case "b*": case "Do": case "sh": case "BI":
                return true;
        }
        return false;
    }

    private static bool IsPathBuilding(string op)
    {
        return op == "m" || op == "l" || op == "c" || op == "v" || op == "y" || op == "h" || op == "re" || op == "W" || op == "W*";
    }

    private static bool IsTextShowing(string op)
    {
        return op == "Tj" || op == "TJ" || op == "'" || op == "\"";
    }

    /// <summary>
    /// The marked-content sequences of the operators in the order they begin.
    /// </summary>
    private static List<MarkedSpan> ReadMarks(byte[] d, List<ContentOp> ops)
    {
        List<MarkedSpan> marks = new List<MarkedSpan>();
        List<MarkedSpan> open = new List<MarkedSpan>();
        for (int k = 0; k < ops.Count; k++)
        {
            ContentOp op = ops[k];
            if (op.Name == "BMC" || op.Name == "BDC")
            {
                MarkedSpan mark = new MarkedSpan { Begin = k };
                foreach (MarkedSpan outer in open)
                {
                    if (outer.Mcid >= 0)
                        mark.InsideMcid = true;
                }
                if (op.Name == "BDC" && op.Operands.Count >= 2)
                    ReadMcid(d, op.Operands[1], mark);
                marks.Add(mark);
                open.Add(mark);
            }
            else if (op.Name == "EMC")
            {
                if (open.Count > 0)
                {
                    open[open.Count - 1].End = k;
                    open.RemoveAt(open.Count - 1);
                }
            }
            else if (IsPainting(op.Name))
            {
                foreach (MarkedSpan outer in open)
                    outer.Paints = true;
            }
        }
        return marks;
    }

    /// <summary>
    /// Reads the /MCID number of an inline property list.
    /// </summary>
    private static void ReadMcid(byte[] d, int[] span, MarkedSpan mark)
    {
        if (d[span[0]] != '<')
            return;
        int i = span[0] + 2;
        while ((i = SkipSpace(d, i)) < span[1] - 2)
        {
            int keyEnd = SkipValue(d, i);
            bool isMcid = Latin1.GetString(d, i, keyEnd - i) == "/MCID";
            int valueStart = SkipSpace(d, keyEnd);
            if (valueStart >= span[1] - 2)
                return;
            int valueEnd = SkipValue(d, valueStart);
            if (isMcid && int.TryParse(Latin1.GetString(d, valueStart, valueEnd - valueStart), out int mcid) && mcid >= 0)
            {
                mark.Mcid = mcid;
                mark.McidStart = i;
                mark.McidEnd = valueEnd;
                return;
            }
            i = valueEnd;
        }
    }

    /// <summary>
    /// The data with each edit (start, end, replacement) applied; the edits must not overlap.
    /// </summary>
    private static byte[] ApplyEdits(byte[] d, List<KeyValuePair<int[], string>> edits)
    {
        edits.Sort((a, b) => a.Key[0] != b.Key[0] ? a.Key[0].CompareTo(b.Key[0]) : a.Key[1].CompareTo(b.Key[1]));
        System.IO.MemoryStream output = new System.IO.MemoryStream(d.Length + 64);
        int position = 0;
        foreach (KeyValuePair<int[], string> edit in edits)
        {
            output.Write(d, position, edit.Key[0] - position);
            byte[] text = Latin1.GetBytes(edit.Value);
            output.Write(text, 0, text.Length);
            position = edit.Key[1];
        }
        output.Write(d, position, d.Length - position);
        return output.ToArray();
    }

    private static void RemoveMarkers(List<ContentOp> ops, MarkedSpan mark, List<KeyValuePair<int[], string>> edits)
    {
        edits.Add(new KeyValuePair<int[], string>(new int[] { ops[mark.Begin].Start, ops[mark.Begin].End }, string.Empty));
        edits.Add(new KeyValuePair<int[], string>(new int[] { ops[mark.End].Start, ops[mark.End].End }, string.Empty));
    }

    /// <summary>
    /// For each MCID of the stream, whether its marked content paints anything (text, a path,
    /// an image or form, a shading). Null for null data.
    /// </summary>
    internal static Dictionary<int, bool> GetPaintingByMcid(byte[] data)
    {
        if (data == null)
            return null;
        Dictionary<int, bool> result = new Dictionary<int, bool>();
        foreach (MarkedSpan mark in ReadMarks(data, ReadOps(data)))
        {
            if (mark.Mcid >= 0)
                result[mark.Mcid] = (result.TryGetValue(mark.Mcid, out bool paints) && paints) || mark.Paints;
        }
        return result;
    }

    /// <summary>
    /// Removes the begin and end operators of the marked content of the given MCIDs (what they
    /// enclose stays).
    /// </summary>
    internal static byte[] RemoveMarkedContentMarkers(byte[] data, ICollection<int> mcids)
    {
        if (data == null || mcids == null || mcids.Count == 0)
            return null;
        List<ContentOp> ops = ReadOps(data);
        List<KeyValuePair<int[], string>> edits = new List<KeyValuePair<int[], string>>();
        foreach (MarkedSpan mark in ReadMarks(data, ops))
        {
            if (mark.Mcid >= 0 && mark.End >= 0 && mcids.Contains(mark.Mcid))
                RemoveMarkers(ops, mark, edits);
        }
        return edits.Count == 0 ? null : ApplyEdits(data, edits);
    }

    /// <summary>
    /// Makes the MCIDs of the stream valid: a repeated MCID gets the next free number from
    /// nextIndex on (the pair old, new goes to reassigned), and marked content with an MCID
    /// inside other marked content with an MCID loses its markers (its MCID goes to removed).
    /// </summary>
    internal static byte[] FixMcids(byte[] data, int nextIndex, List<KeyValuePair<int, int>> reassigned, List<int> removed)
    {
        if (data == null)
            return null;
        List<ContentOp> ops = ReadOps(data);
        List<KeyValuePair<int[], string>> edits = new List<KeyValuePair<int[], string>>();
        HashSet<int> seen = new HashSet<int>();
        foreach (MarkedSpan mark in ReadMarks(data, ops))
        {
            if (mark.Mcid < 0)
                continue;
            if (mark.InsideMcid && mark.End >= 0)
            {
                RemoveMarkers(ops, mark, edits);
                removed.Add(mark.Mcid);
            }
            else if (!seen.Add(mark.Mcid))
            {
                int number = nextIndex++;
                edits.Add(new KeyValuePair<int[], string>(new int[] { mark.McidStart, mark.McidEnd }, "/MCID " + number.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                reassigned.Add(new KeyValuePair<int, int>(mark.Mcid, number));
            }
        }
        return edits.Count == 0 ? null : ApplyEdits(data, edits);
    }

    /// <summary>
    /// The spans of the stream that paint outside any marked content, each as the indexes of its
    /// first and last operator: a text object with no marked content in it as a whole (else each
    /// text-showing operator in it), a path with its construction and clipping operators, and an
    /// XObject, shading or inline image on its own.
    /// </summary>
    private static List<int[]> FindUnmarked(List<ContentOp> ops)
    {
        List<int[]> units = new List<int[]>();
        int depth = 0;
        int textStart = -1;
        bool textMarked = false;
        bool textPaints = false;
        List<int[]> textUnits = new List<int[]>();
        int pathStart = -1;
        for (int k = 0; k < ops.Count; k++)
        {
            string name = ops[k].Name;
            if (name == "BMC" || name == "BDC")
            {
                depth++;
                if (textStart >= 0)
                    textMarked = true;
            }
            else if (name == "EMC")
                depth = Math.Max(0, depth - 1);
            else if (name == "BT")
            {
                textStart = depth == 0 ? k : -1;
                textMarked = false;
                textPaints = false;
                textUnits.Clear();
            }
            else if (name == "ET")
            {
                if (textStart >= 0 && textPaints)
                {
                    if (textMarked)
                        units.AddRange(textUnits);
                    else
                        units.Add(new int[] { textStart, k });
                }
                textStart = -1;
            }
            else if (IsTextShowing(name))
            {
                if (textStart >= 0 && depth == 0)
                {
                    textPaints = true;
                    textUnits.Add(new int[] { k, k });
                }
            }
            else if (IsPathBuilding(name))
            {
                if (pathStart < 0)
                    pathStart = k;
                continue;
            }
            else if (depth == 0 && textStart < 0 && IsPainting(name))
                units.Add(new int[] { pathStart >= 0 && name != "Do" && name != "sh" && name != "BI" ? pathStart : k, k });
            pathStart = -1;
        }
        units.Sort((a, b) => a[0].CompareTo(b[0]));
        return units;
    }

    /// <summary>
    /// Encloses what paints outside any marked content in /Artifact BMC ... EMC. The names of the
    /// XObjects drawn there are added to names (when given); such an XObject is left as it is when
    /// preserveAll is set or when protectedNames holds its name.
    /// </summary>
    internal static byte[] MarkArtifacts(byte[] data, List<string> names, bool preserveAll, ICollection<string> protectedNames = null)
    {
        if (data == null)
            return null;
        List<ContentOp> ops = ReadOps(data);
        List<KeyValuePair<int[], string>> edits = new List<KeyValuePair<int[], string>>();
        foreach (int[] unit in FindUnmarked(ops))
        {
            ContentOp last = ops[unit[1]];
            if (last.Name == "Do")
            {
                string name = last.Operands.Count > 0 ? Latin1.GetString(data, last.Operands[0][0] + 1, last.Operands[0][1] - last.Operands[0][0] - 1) : null;
                if (name != null && names != null)
                    names.Add(name);
                if (preserveAll || (protectedNames != null && protectedNames.Contains(name)))
                    continue;
            }
            edits.Add(new KeyValuePair<int[], string>(new int[] { ops[unit[0]].Start, ops[unit[0]].Start }, "/Artifact BMC\n"));
            edits.Add(new KeyValuePair<int[], string>(new int[] { last.End, last.End }, "\nEMC"));
        }
        return edits.Count == 0 ? null : ApplyEdits(data, edits);
    }

    /// <summary>
    /// Gives what paints outside any marked content a new MCID from nextMcid on, where placed
    /// accepts it: its measure holds the new MCID (Width) and the MCIDs that isKnown accepts just
    /// before it (Height) and just after it (Offset), -1 where there is none. The accepted ones
    /// are enclosed in /Span &lt;&lt;/MCID n&gt;&gt; BDC ... EMC and listed in inserted.
    /// </summary>
    internal static byte[] TagUnmarkedContent(byte[] data, int nextMcid, Func<int, bool> isKnown, Func<MeasureResult, bool> placed, out List<MeasureResult> inserted)
    {
        inserted = new List<MeasureResult>();
        if (data == null)
            return null;
        List<ContentOp> ops = ReadOps(data);
        List<MarkedSpan> marks = ReadMarks(data, ops);
        List<KeyValuePair<int[], string>> edits = new List<KeyValuePair<int[], string>>();
        foreach (int[] unit in FindUnmarked(ops))
        {
            MeasureResult measure = new MeasureResult { Width = nextMcid, Height = -1 };
            foreach (MarkedSpan mark in marks)
            {
                if (mark.Mcid < 0 || !isKnown(mark.Mcid))
                    continue;
                if (mark.Begin < unit[0])
                    measure.Height = mark.Mcid;
                else if (measure.Offset < 0)
                    measure.Offset = mark.Mcid;
            }
            if (!placed(measure))
                continue;
            nextMcid++;
            inserted.Add(measure);
            edits.Add(new KeyValuePair<int[], string>(new int[] { ops[unit[0]].Start, ops[unit[0]].Start }, "/Span <</MCID " + measure.Width.ToString(System.Globalization.CultureInfo.InvariantCulture) + ">> BDC\n"));
            edits.Add(new KeyValuePair<int[], string>(new int[] { ops[unit[1]].End, ops[unit[1]].End }, "\nEMC"));
        }
        return edits.Count == 0 ? null : ApplyEdits(data, edits);
    }

    /// <summary>
    /// For each of the given MCIDs found in the stream, the strings its marked content shows, each
    /// with the font resource name set by the last Tf (null before any). Null for null data or
    /// when none of the MCIDs is found.
    /// </summary>
    internal static Dictionary<int, List<KeyValuePair<string, byte[]>>> ReadShownStrings(byte[] data, ICollection<int> mcids)
    {
        if (data == null || mcids == null)
            return null;
        List<ContentOp> ops = ReadOps(data);
        Dictionary<int, List<KeyValuePair<string, byte[]>>> result = new Dictionary<int, List<KeyValuePair<string, byte[]>>>();
        List<int> open = new List<int>();
        string font = null;
        foreach (ContentOp op in ops)
        {
            if (op.Name == "BMC" || op.Name == "BDC")
            {
                MarkedSpan mark = new MarkedSpan();
                if (op.Name == "BDC" && op.Operands.Count >= 2)
                    ReadMcid(data, op.Operands[1], mark);
                open.Add(mark.Mcid);
                if (mark.Mcid >= 0 && mcids.Contains(mark.Mcid) && !result.ContainsKey(mark.Mcid))
                    result[mark.Mcid] = new List<KeyValuePair<string, byte[]>>();
            }
            else if (op.Name == "EMC")
            {
                if (open.Count > 0)
                    open.RemoveAt(open.Count - 1);
            }
            else if (op.Name == "Tf" && op.Operands.Count > 0 && data[op.Operands[0][0]] == '/')
                font = Latin1.GetString(data, op.Operands[0][0] + 1, op.Operands[0][1] - op.Operands[0][0] - 1);
            else if (IsTextShowing(op.Name) && op.Operands.Count > 0)
            {
                int mcid = -1;
                for (int k = open.Count - 1; k >= 0 && mcid < 0; k--)
                    mcid = open[k];
                if (mcid < 0 || !result.TryGetValue(mcid, out List<KeyValuePair<string, byte[]>> runs))
                    continue;
                int[] span = op.Operands[op.Operands.Count - 1];
                if (data[span[0]] == '[')
                {
                    int i = span[0] + 1;
                    while ((i = SkipSpace(data, i)) < span[1] - 1)
                    {
                        int end = SkipValue(data, i);
                        if (data[i] == '(' || data[i] == '<')
                            runs.Add(new KeyValuePair<string, byte[]>(font, ReadString(data, i, end)));
                        i = end;
                    }
                }
                else if (data[span[0]] == '(' || data[span[0]] == '<')
                    runs.Add(new KeyValuePair<string, byte[]>(font, ReadString(data, span[0], span[1])));
            }
        }
        return result.Count == 0 ? null : result;
    }

    /// <summary>
    /// The bytes of a literal (escapes resolved) or hex string token.
    /// </summary>
    private static byte[] ReadString(byte[] d, int start, int end)
    {
        System.IO.MemoryStream bytes = new System.IO.MemoryStream();
        if (d[start] == '<')
        {
            int high = -1;
            for (int i = start + 1; i < end; i++)
            {
                int digit = Uri.IsHexDigit((char)d[i]) ? Uri.FromHex((char)d[i]) : -1;
                if (digit < 0)
                    continue;
                if (high < 0)
                    high = digit;
                else
                {
                    bytes.WriteByte((byte)(high * 16 + digit));
                    high = -1;
                }
            }
            if (high >= 0)
                bytes.WriteByte((byte)(high * 16));
            return bytes.ToArray();
        }
        for (int i = start + 1; i < end - 1; i++)
        {
            byte c = d[i];
            if (c != '\\' || i + 1 >= end - 1)
            {
                bytes.WriteByte(c);
                continue;
            }
            c = d[++i];
            if (c >= '0' && c <= '7')
            {
                int value = 0;
                int count = 0;
                for (; count < 3 && i < end - 1 && d[i] >= '0' && d[i] <= '7'; count++, i++)
                    value = value * 8 + (d[i] - '0');
                i--;
                bytes.WriteByte((byte)value);
            }
            else if (c == 13 || c == 10)
            {
                if (c == 13 && i + 1 < end - 1 && d[i + 1] == 10)
                    i++;
            }
            else
                bytes.WriteByte(c == 'n' ? (byte)10 : c == 'r' ? (byte)13 : c == 't' ? (byte)9 : c == 'b' ? (byte)8 : c == 'f' ? (byte)12 : c);
        }
        return bytes.ToArray();
    }

    /// <summary>
    /// Each use of an XObject (Do) in the stream: the offset (Row) and length (Column) of its name
    /// token and the name without the slash (Label). Null for null data.
    /// </summary>
    internal static List<RowKey> FindXObjectUses(byte[] data)
    {
        if (data == null)
            return null;
        List<RowKey> result = new List<RowKey>();
        foreach (ContentOp op in ReadOps(data))
        {
            if (op.Name != "Do" || op.Operands.Count == 0 || data[op.Operands[0][0]] != '/')
                continue;
            int[] span = op.Operands[op.Operands.Count - 1];
            result.Add(new RowKey { Row = span[0], Column = span[1] - span[0], Label = Latin1.GetString(data, span[0] + 1, span[1] - span[0] - 1) });
        }
        return result;
    }

    /// <summary>
    /// The data with the XObject name of each given use (from FindXObjectUses) replaced by its new name.
    /// </summary>
    internal static byte[] RenameXObjects(byte[] data, List<KeyValuePair<RowKey, string>> renames)
    {
        List<KeyValuePair<int[], string>> edits = new List<KeyValuePair<int[], string>>();
        foreach (KeyValuePair<RowKey, string> rename in renames)
            edits.Add(new KeyValuePair<int[], string>(new int[] { rename.Key.Row, rename.Key.Row + rename.Key.Column }, "/" + rename.Value));
        return ApplyEdits(data, edits);
    }

    /// <summary>
    /// The data without the MCIDs of its property lists (a copy of content that is used a second
    /// time must not repeat them): a list that held only the MCID turns its BDC into BMC.
    /// </summary>
    internal static byte[] RemoveMcids(byte[] data)
    {
        if (data == null)
            return null;
        List<ContentOp> ops = ReadOps(data);
        List<KeyValuePair<int[], string>> edits = new List<KeyValuePair<int[], string>>();
        foreach (MarkedSpan mark in ReadMarks(data, ops))
        {
            if (mark.Mcid < 0)
                continue;
            ContentOp op = ops[mark.Begin];
            int[] dict = op.Operands[1];
            string rest = Latin1.GetString(data, dict[0] + 2, mark.McidStart - dict[0] - 2) + Latin1.GetString(data, mark.McidEnd, dict[1] - 2 - mark.McidEnd);
            if (rest.Trim().Length == 0)
                edits.Add(new KeyValuePair<int[], string>(new int[] { dict[0], op.End }, "BMC"));
            else
                edits.Add(new KeyValuePair<int[], string>(new int[] { mark.McidStart, mark.McidEnd }, string.Empty));
        }
        return edits.Count == 0 ? null : ApplyEdits(data, edits);
    }

    /// <summary>
    /// The data without its empty marked-content sequences (a begin operator followed at once by
    /// its end operator).
    /// </summary>
    internal static byte[] RemoveEmptyMarkedContent(byte[] data)
    {
        if (data == null)
            return null;
        List<ContentOp> ops = ReadOps(data);
        List<KeyValuePair<int[], string>> edits = new List<KeyValuePair<int[], string>>();
        foreach (MarkedSpan mark in ReadMarks(data, ops))
        {
            if (mark.End == mark.Begin + 1)
                RemoveMarkers(ops, mark, edits);
        }
        return edits.Count == 0 ? null : ApplyEdits(data, edits);
    }
}
