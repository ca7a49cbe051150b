/*
 * Walks the decoded content streams of a PDF page one operator at a time. It tracks the current
 * transformation matrix with a q/Q save stack and, where text matters, the text and line matrices.
 * ReadContentStreams joins every page stream into one Latin-1 string, and Tokenize splits that
 * string into tokens. Each walker gathers non-operator tokens as operands and clears them after
 * every operator, so an operator reads its arguments from the end of the list. ExtractValueMap
 * keeps the largest TransformY result for each marked-content id, FindMatches recurses into form
 * XObjects to list image placements with their full matrix, and ComputeMinimumY keeps the smallest
 * TransformY result over text, painted paths, XObjects and shadings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

internal static partial class ContentAnalyzer
{
    /// <summary>
    /// Returns an empty map for a null page or empty content. Each key is an MCID taken from a BDC
    /// operand list. Each value is the largest TransformY result over positions drawn while that id is
    /// the innermost open section.
    /// </summary>
    public static Dictionary<int, double> ExtractValueMap(PropertyBag page)
    {
        var result = new Dictionary<int, double>();
        if (page == null)
            return result;

        var content = ReadContentStreams(page);
        if (string.IsNullOrEmpty(content))
            return result;

        // Only ctm is saved by q and restored by Q; the text and line matrices are reset by BT
        // instead.
        var stateStack = new Stack<Matrix>();
        var ctm = Matrix.Identity();
        var textMatrix = Matrix.Identity();
        var lineMatrix = Matrix.Identity();
        var markedContent = new Stack<int>();

        var operands = new List<string>();
        foreach (var token in Tokenize(content))
        {
            if (!token.IsOperator)
            {
                operands.Add(token.Text);
                continue;
            }

            var op = token.Text;
            switch (op)
            {
                case "q":
                    stateStack.Push(ctm);
                    break;
                case "Q":
                    // An unmatched Q is ignored rather than throwing, so ctm stays as it is.
                    if (stateStack.Count > 0)
                        ctm = stateStack.Pop();
                    break;
                case "cm":
                    // ReadMatrix falls back to Matrix.Identity() when fewer than six operands precede
                    // cm.
                    var matrix = ReadMatrix(operands, 6);
                    ctm = matrix.Multiply(ctm);
                    break;
                case "BT":
                    textMatrix = Matrix.Identity();
                    lineMatrix = Matrix.Identity();
                    break;
                case "Tm":
                    textMatrix = ReadMatrix(operands, 6);
                    // Tm sets both matrices, so a later Td moves relative to the new line start.
                    lineMatrix = textMatrix;
                    break;
                case "Td":
                case "TD":
                    // Td and TD share this path; the leading side effect of TD only matters to
                    // ComputeMinimumY.
                    matrix = ReadTranslation(operands);
                    lineMatrix = matrix.Multiply(lineMatrix);
                    textMatrix = lineMatrix;
                    // A value is recorded on a move as well as on a show, so a section positioned
                    // by Td still gets a value.
                    RecordValue(markedContent, result, textMatrix.Multiply(ctm), 0, 0);
                    break;
                case "Tj":
                case "TJ":
                case "'":
                case "\"":
                    RecordValue(markedContent, result, textMatrix.Multiply(ctm), 0, 0);
                    break;
                case "re":
                    if (operands.Count < 4)
                        break;
                    // Only x, y and h of "x y w h re" are read, giving the point at the
                    // rectangle's top edge; "10 20 100 30 re" records (10, 50) through ctm.
                    var x = ParseNumber(operands[operands.Count - 4]);
                    var y = ParseNumber(operands[operands.Count - 3]);
                    var height = ParseNumber(operands[operands.Count - 1]);
                    RecordValue(markedContent, result, ctm, x, y + height);
                    break;
                case "Do":
                    // (0, 1) is taken in the unit square under ctm, the space an XObject is drawn
                    // in.
                    RecordValue(markedContent, result, ctm, 0, 1);
                    break;
                case "BDC":
                    // A BDC without an /MCID pair pushes -1, which keeps the stack balanced with
                    // its EMC.
                    markedContent.Push(ParseNextInt(operands));
                    break;
                case "BMC":
                    // RecordValue looks only at the top of the stack, so anything inside a BMC is
                    // not recorded, even under an outer BDC that has an id.
                    markedContent.Push(-1);
                    break;
                case "EMC":
                    if (markedContent.Count > 0)
                        markedContent.Pop();
                    break;
            }

            // Operands are cleared after every operator, known or not, so leftovers never reach
            // the next operator's arguments.
            operands.Clear();
        }

        return result;
    }

    /// <summary>
    /// Keeps the maximum per id, so a later, lower position never replaces an earlier, higher one.
    /// Nothing is recorded outside a marked section or under id -1.
    /// </summary>
    private static void RecordValue(Stack<int> markedContent, Dictionary<int, double> values, Matrix matrix, double x, double y)
    {
        if (markedContent.Count == 0)
            return;
        var id = markedContent.Peek();
        if (id < 0)
            return;
        var value = matrix.TransformY(x, y);
        double existing;
        if (!values.TryGetValue(id, out existing) || value > existing)
            values[id] = value;
    }

    /// <summary>
    /// Returns the integer after the first "/MCID" token, so the operands "/P", "/MCID", "3" give
    /// 3. A missing or non-integer value gives -1.
    /// </summary>
    private static int ParseNextInt(List<string> operands)
    {
        for (var i = 0; i < operands.Count - 1; i++)
        {
            int mcid;
            if (operands[i] == "/MCID" &&
                int.TryParse(operands[i + 1], NumberStyles.Integer, CultureInfo.InvariantCulture, out mcid))
                return mcid;
        }
        return -1;
    }

    /// <summary>
    /// Takes the last count operands, so any earlier tokens are ignored. The values fill Value1 to
    /// Value6 in order.
    /// </summary>
    private static Matrix ReadMatrix(List<string> operands, int count)
    {
        if (operands.Count < count)
            return Matrix.Identity();
        var start = operands.Count - count;
        return new Matrix
        {
            Value1 = ParseNumber(operands[start]),
            Value2 = ParseNumber(operands[start + 1]),
            Value3 = ParseNumber(operands[start + 2]),
            Value4 = ParseNumber(operands[start + 3]),
            Value5 = ParseNumber(operands[start + 4]),
            Value6 = ParseNumber(operands[start + 5])
        };
    }

    /// <summary>
    /// Starts from Matrix.Identity() and sets only Value5 and Value6, from the last two operands; "5
    /// -14 Td" sets them to 5 and -14.
    /// </summary>
    private static Matrix ReadTranslation(List<string> operands)
    {
        var translation = Matrix.Identity();
        if (operands.Count >= 2)
        {
            translation.Value5 = ParseNumber(operands[operands.Count - 2]);
            translation.Value6 = ParseNumber(operands[operands.Count - 1]);
        }
        return translation;
    }

    /// <summary>
    /// Unparseable text, such as names and strings, becomes 0 instead of failing.
    /// </summary>
    private static double ParseNumber(string text)
    {
        if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
            return value;
        return 0;
    }

    /// <summary>
    /// Returns the index just past the ')' that closes the first '(' at or after start, skipping
    /// any character that follows a backslash; for "(a(b)c) Tj" from 0 it returns 7. An unclosed
    /// string runs to the end of text.
    /// </summary>
    private static int SkipLiteralString(string text, int start)
    {
        var depth = 0;
        for (var i = start; i < text.Length; i++)
        {
            var c = text[i];
            if (c == '\\')
            {
                i++;
                continue;
            }
            if (c == '(')
            {
                depth++;
                continue;
            }
            if (c == ')')
            {
                depth--;
                if (depth == 0)
                    return i + 1;
            }
        }
        return text.Length;
    }

    /// <summary>
    /// Returns the index after the next '&gt;', or the text length when there is none.
    /// </summary>
    private static int SkipHexString(string text, int start)
    {
        var idx = text.IndexOf('>', start);
        if (idx < 0)
            return text.Length;
        return idx + 1;
    }

    /// <summary>
    /// Finds "ID", then the first "EI" after it, and returns the index past "EI", so everything
    /// between them is skipped. If either marker is absent, the rest of the text is consumed.
    /// </summary>
    private static int SkipDelimited(string text, int start)
    {
        var idx = text.IndexOf("ID", start, StringComparison.Ordinal);
        if (idx < 0)
            return text.Length;
        var eid = text.IndexOf("EI", idx + 2, StringComparison.Ordinal);
        if (eid >= 0)
            return eid + 2;
        return text.Length;
    }

    /// <summary>
    /// Contents may be one stream or an array of streams. Array entries are joined in order into
    /// one string, so q/Q and BT nesting can span stream boundaries.
    /// </summary>
    private static string ReadContentStreams(PropertyBag page)
    {
        var sb = new StringBuilder();
        var content = PdfReader.Resolve(page.Get("Contents"));
        if (content is ValueList array)
        {
            for (var i = 0; i < array.Count(); i++)
            {
                var stream = PdfReader.Resolve(array[i]);
                AppendStreamText(sb, stream as PdfStreamObject);
            }
        }
        else
        {
            AppendStreamText(sb, content as PdfStreamObject);
        }

        return sb.ToString();
    }

    private static void AppendStreamText(StringBuilder sb, PdfStreamObject stream)
    {
        if (stream == null)
            return;
        try
        {
            var data = stream.GetDecodedBytes();
            // ISO-8859-1 maps every byte to exactly one char, so raw bytes survive. The trailing
            // newline keeps the last token of one stream from fusing with the first token of the
            // next. A stream whose read throws is left out.
            if (data != null)
                sb.Append(Encoding.GetEncoding("ISO-8859-1").GetString(data)).Append('\n');
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Returns an empty list when the page or resources are null or the content is empty. Otherwise
    /// it starts CollectMatches at depth 0 with Matrix.Identity(), an empty path and an empty visited
    /// set.
    /// </summary>
    internal static List<ImageOccurrence> FindMatches(PropertyBag page, PropertyBag resources)
    {
        var matches = new List<ImageOccurrence>();
        if (page == null || resources == null)
            return matches;
        var content = ReadContentStreams(page);
        if (string.IsNullOrEmpty(content))
            return matches;

        CollectMatches(content, resources, Matrix.Identity(), new List<KeyValuePair<PropertyBag, string>>(), 0, new HashSet<PdfStreamObject>(), matches);
        return matches;
    }

    /// <summary>
    /// Each call has its own ctm and q/Q stack, seeded from matrix, so state inside a form cannot
    /// leak back to its caller.
    /// </summary>
    private static void CollectMatches(string content, PropertyBag resources, Matrix matrix, List<KeyValuePair<PropertyBag, string>> resourcePath, int depth, HashSet<PdfStreamObject> visited, List<ImageOccurrence> matches)
    {
        // Recursion stops past depth 24, which bounds nesting even when visited does not catch the
        // repetition.
        if (depth > 24)
            return;
        var ctm = matrix;
        var stateStack = new Stack<Matrix>();
        var operands = new List<string>();
        foreach (var token in Tokenize(content))
        {
            if (!token.IsOperator)
            {
                operands.Add(token.Text);
                continue;
            }

            var op = token.Text;
            switch (op)
            {
                case "q":
                    stateStack.Push(ctm);
                    break;
                case "Q":
                    if (stateStack.Count > 0)
                        ctm = stateStack.Pop();
                    break;
                case "cm":
                    var transform = ReadMatrix(operands, 6);
                    ctm = transform.Multiply(ctm);
                    break;
                case "Do":
                    // Only a name operand such as "/Im1" is looked up, with the slash stripped to
                    // give "Im1".
                    if (operands.Count >= 1 && operands[operands.Count - 1].StartsWith("/"))
                    {
                        var name = operands[operands.Count - 1].Substring(1);
                        var xobj = LookupResource(resources, name);
                        if (xobj != null)
                        {
                            var subtype = PdfReader.Resolve(xobj.Get("Subtype")) as NormalizedString;
                            // The path is copied on every Do, so each match owns its own chain of
                            // (resources, name) steps and siblings share no list.
                            var path = new List<KeyValuePair<PropertyBag, string>>(resourcePath);
                            path.Add(new KeyValuePair<PropertyBag, string>(resources, name));
                            // Images become matches and forms are entered. Any other subtype, or a
                            // missing one, is ignored.
                            if (subtype != null && subtype.GetName() == "Image")
                            {
                                matches.Add(new ImageOccurrence
                                {
                                    Path = path,
                                    Resource = xobj,
                                    MatrixA = ctm.Value1,
                                    MatrixB = ctm.Value2,
                                    MatrixC = ctm.Value3,
                                    MatrixD = ctm.Value4,
                                    MatrixE = ctm.Value5,
                                    MatrixF = ctm.Value6,
                                    Depth = depth
                                });
                            }
                            else if (subtype != null && subtype.GetName() == "Form" && !visited.Contains(xobj))
                            {
                                // The form's Matrix entry is used only when it has exactly six
                                // entries; otherwise Matrix.Identity() is used. Non-numeric entries
                                // read as 0.
                                var formMatrix = Matrix.Identity();
                                var matrixArray = PdfReader.Resolve(xobj.Get("Matrix")) as ValueList;
                                if (matrixArray != null && matrixArray.Count() == 6)
                                {
                                    formMatrix = new Matrix
                                    {
                                        Value1 = ReadSingle(matrixArray[0]),
                                        Value2 = ReadSingle(matrixArray[1]),
                                        Value3 = ReadSingle(matrixArray[2]),
                                        Value4 = ReadSingle(matrixArray[3]),
                                        Value5 = ReadSingle(matrixArray[4]),
                                        Value6 = ReadSingle(matrixArray[5])
                                    };
                                }
                                // A form without its own Resources uses the caller's dictionary to
                                // resolve names.
                                var formResources = PdfReader.Resolve(xobj.Get("Resources")) as PropertyBag ?? resources;
                                var formContent = DecodeText(xobj);
                                if (formContent != null)
                                {
                                    // A form stays in visited only while its own content is
                                    // walked. A form that draws itself is therefore skipped, while
                                    // the same form drawn twice in sequence is entered both times.
                                    visited.Add(xobj);
                                    CollectMatches(formContent, formResources, formMatrix.Multiply(ctm), path, depth + 1, visited, matches);
                                    visited.Remove(xobj);
                                }
                            }
                        }
                    }
                    break;
            }
            operands.Clear();
        }
    }

    /// <summary>
    /// Reads the dictionary under the "XObject" key of resources and returns the named entry if
    /// it is a PdfStreamObject. Any other type, or a missing entry, gives null.
    /// </summary>
    private static PdfStreamObject LookupResource(PropertyBag resources, string name)
    {
        if (resources == null)
            return null;
        var entries = PdfReader.Resolve(resources.Get("XObject")) as PropertyBag;
        if (entries == null)
            return null;
        return PdfReader.Resolve(entries.Get(name)) as PdfStreamObject;
    }

    /// <summary>
    /// Non-numeric values read as 0.
    /// </summary>
    private static double ReadSingle(NodeValue value)
    {
        var number = PdfReader.Resolve(value) as NumericValue;
        return number != null ? number.ToSingle() : 0;
    }

    /// <summary>
    /// A failed read returns null, so the caller skips that form entirely.
    /// </summary>
    private static string DecodeText(PdfStreamObject stream)
    {
        try
        {
            var data = stream.GetDecodedBytes();
            if (data == null)
                return null;
            return Encoding.GetEncoding("ISO-8859-1").GetString(data);
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Returns NaN for a null page, empty content, or content that draws none of the handled
    /// operators; otherwise it returns the smallest TransformY result over drawn positions.
    /// </summary>
    public static double ComputeMinimumY(PropertyBag page)
    {
        if (page == null)
            return double.NaN;

        var content = ReadContentStreams(page);
        if (string.IsNullOrEmpty(content))
            return double.NaN;

        var stateStack = new Stack<Matrix>();
        var ctm = Matrix.Identity();
        var textMatrix = Matrix.Identity();
        var lineMatrix = Matrix.Identity();
        // Font size, leading and rise are not reset by BT and not saved by q, so they carry across
        // the whole content.
        var fontSize = 0.0;
        var leading = 0.0;
        var rise = 0.0;
        var minimum = double.NaN;
        // Path points wait here until a painting operator commits them or n drops them.
        var points = new List<double>();

        var operands = new List<string>();
        foreach (var token in Tokenize(content))
        {
            if (!token.IsOperator)
            {
                operands.Add(token.Text);
                continue;
            }

            var op = token.Text;
            switch (op)
            {
                case "q":
                    stateStack.Push(ctm);
                    break;
                case "Q":
                    if (stateStack.Count > 0)
                        ctm = stateStack.Pop();
                    break;
                case "cm":
                    var matrix = ReadMatrix(operands, 6);
                    ctm = matrix.Multiply(ctm);
                    break;
                case "BT":
                    textMatrix = Matrix.Identity();
                    lineMatrix = Matrix.Identity();
                    break;
                case "Tm":
                    textMatrix = ReadMatrix(operands, 6);
                    lineMatrix = textMatrix;
                    break;
                case "Tf":
                    if (operands.Count < 1)
                        break;
                    // In "/F1 12 Tf" the size is the last operand, 12.
                    fontSize = ParseNumber(operands[operands.Count - 1]);
                    break;
                case "Ts":
                    if (operands.Count < 1)
                        break;
                    rise = ParseNumber(operands[operands.Count - 1]);
                    break;
                case "TL":
                    if (operands.Count < 1)
                        break;
                    leading = ParseNumber(operands[operands.Count - 1]);
                    break;
                case "Td":
                    matrix = ReadTranslation(operands);
                    lineMatrix = matrix.Multiply(lineMatrix);
                    textMatrix = lineMatrix;
                    break;
                case "TD":
                    // TD also sets leading to minus its ty, so "0 -14 TD" gives leading 14 for
                    // later T*, ' and ".
                    if (operands.Count >= 2)
                        leading = -ParseNumber(operands[operands.Count - 1]);
                    var translation = ReadTranslation(operands);
                    lineMatrix = translation.Multiply(lineMatrix);
                    textMatrix = lineMatrix;
                    break;
                case "T*":
                    // ShiftBy puts -leading in Value6; with leading 14, that value is -14.
                    lineMatrix = ShiftBy(lineMatrix, leading);
                    textMatrix = lineMatrix;
                    break;
                case "Tj":
                case "TJ":
                    // The bottom of the text is estimated as rise minus a quarter of the font
                    // size; with size 12 and rise 0 the offset is -3.
                    UpdateMinimum(ref minimum, textMatrix.Multiply(ctm), 0, rise - 0.25 * fontSize);
                    break;
                case "'":
                case "\"":
                    // ' and " move to the next line before showing, so the shift comes first.
                    lineMatrix = ShiftBy(lineMatrix, leading);
                    textMatrix = lineMatrix;
                    UpdateMinimum(ref minimum, textMatrix.Multiply(ctm), 0, rise - 0.25 * fontSize);
                    break;
                case "re":
                    if (operands.Count >= 4)
                    {
                        var rectX = ParseNumber(operands[operands.Count - 4]);
                        var rectY = ParseNumber(operands[operands.Count - 3]);
                        var width = ParseNumber(operands[operands.Count - 2]);
                        var height = ParseNumber(operands[operands.Count - 1]);
                        // All four corners are added, because under a rotated or flipped ctm any
                        // of them can give the smallest value.
                        points.Add(ctm.TransformY(rectX, rectY));
                        points.Add(ctm.TransformY(rectX + width, rectY));
                        points.Add(ctm.TransformY(rectX, rectY + height));
                        points.Add(ctm.TransformY(rectX + width, rectY + height));
                    }
                    break;
                case "m":
                case "l":
                    // m and l give one point, c gives three, and v and y give two; control points
                    // count as drawn points.
                    AddQuadPoints(points, ctm, operands, 2);
                    break;
                case "c":
                    AddQuadPoints(points, ctm, operands, 6);
                    break;
                case "v":
                case "y":
                    AddQuadPoints(points, ctm, operands, 4);
                    break;
                case "S":
                case "s":
                case "f":
                case "F":
                case "B":
                case "b":
                case "f*":
                case "B*":
                case "b*":
                    // Every stroke or fill operator commits the pending points.
                    foreach (var v in points)
                    {
                        if (double.IsNaN(minimum) || v < minimum)
                            minimum = v;
                    }
                    points.Clear();
                    break;
                case "n":
                    // n ends a path without painting, so its points are dropped.
                    points.Clear();
                    break;
                case "Do":
                case "sh":
                    // XObjects and shadings are tested as the four corners of the unit square
                    // under ctm.
                    UpdateMinimum(ref minimum, ctm, 0, 0);
                    UpdateMinimum(ref minimum, ctm, 1, 0);
                    UpdateMinimum(ref minimum, ctm, 0, 1);
                    UpdateMinimum(ref minimum, ctm, 1, 1);
                    break;
                case "BI":
                    // Only the two corners at y = 0 are tested for an inline image.
                    UpdateMinimum(ref minimum, ctm, 0, 0);
                    UpdateMinimum(ref minimum, ctm, 1, 0);
                    break;
            }

            operands.Clear();
        }

        return minimum;
    }

    /// <summary>
    /// Reads the last count operands as x, y pairs and adds one TransformY result per pair; fewer
    /// operands than count add nothing.
    /// </summary>
    private static void AddQuadPoints(List<double> points, Matrix matrix, List<string> operands, int count)
    {
        if (operands.Count < count)
            return;
        var start = operands.Count - count;
        for (var i = start; i + 1 < operands.Count; i += 2)
            points.Add(matrix.TransformY(ParseNumber(operands[i]), ParseNumber(operands[i + 1])));
    }

    private static void UpdateMinimum(ref double minimum, Matrix matrix, double x, double y)
    {
        var v = matrix.TransformY(x, y);
        if (double.IsNaN(minimum) || v < minimum)
            minimum = v;
    }

    /// <summary>
    /// Builds a matrix from Matrix.Identity() with Value6 set to -offset, then combines it with matrix
    /// through Multiply.
    /// </summary>
    private static Matrix ShiftBy(Matrix matrix, double offset)
    {
        var shift = Matrix.Identity();
        shift.Value6 = -offset;
        return shift.Multiply(matrix);
    }

    /// <summary>
    /// One token: Text holds its characters, and IsOperator tells the walkers to run the operator
    /// instead of storing the token as an operand.
    /// </summary>
    private struct CssToken
    {
        public string Text;
        public bool IsOperator;
    }

    /// <summary>
    /// One image placement found by FindMatches.
    /// </summary>
    internal sealed class ImageOccurrence
    {
        /// <summary>
        /// Holds the (resources, name) steps from the page down to the image, one step per Do that
        /// led to it.
        /// </summary>
        public List<KeyValuePair<PropertyBag, string>> Path;
        public PdfStreamObject Resource;
        /// <summary>
        /// MatrixA to MatrixF copy Value1 to Value6 of ctm at the Do that drew the image.
        /// </summary>
        public double MatrixA;
        public double MatrixB;
        public double MatrixC;
        public double MatrixD;
        public double MatrixE;
        public double MatrixF;
        /// <summary>
        /// 0 for an image drawn by the page content, and one more for each enclosing form.
        /// </summary>
        public int Depth;
    }

    private partial struct Matrix
    {
        /// <summary>
        /// ReadMatrix and a form's Matrix array fill Value1 to Value6 in operand order, and
        /// ReadTranslation sets only Value5 and Value6.
        /// </summary>
        public double Value1;
        public double Value2;
        public double Value3;
        public double Value4;
        public double Value5;
        public double Value6;

        /// <summary>
        /// The identity matrix.
        /// </summary>
        public static Matrix Identity()
        {
            return new Matrix { Value1 = 1, Value4 = 1 };
        }

        /// <summary>
        /// This matrix followed by other (this × other), as "cm" concatenates onto the current
        /// matrix.
        /// </summary>
        public Matrix Multiply(Matrix other)
        {
            return new Matrix
            {
                Value1 = Value1 * other.Value1 + Value2 * other.Value3,
                Value2 = Value1 * other.Value2 + Value2 * other.Value4,
                Value3 = Value3 * other.Value1 + Value4 * other.Value3,
                Value4 = Value3 * other.Value2 + Value4 * other.Value4,
                Value5 = Value5 * other.Value1 + Value6 * other.Value3 + other.Value5,
                Value6 = Value5 * other.Value2 + Value6 * other.Value4 + other.Value6
            };
        }

        /// <summary>
        /// The y coordinate of the point (x, y) mapped through the matrix.
        /// </summary>
        public double TransformY(double x, double y)
        {
            return Value2 * x + Value4 * y + Value6;
        }
    }
}
