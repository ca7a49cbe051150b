/*
 * Converts a PDF document's colours to CMYK by walking every page's resource tree and rewriting
 * each colour-bearing object in place, counting every change it makes. CountColorSpaceRefsInPage
 * drives the walk. It rewrites content streams first and then swaps colour-space entries, image
 * samples, shading functions and lookup tables through CountNodeColorRefs and the helpers it
 * calls. In deep mode it also covers annotation appearances, nested groups and group attributes.
 * Two tables are shared for the whole run: a reference-identity visited set, so shared objects are
 * converted only once, and a per-resources colorant map, which keeps the original colour-space
 * definitions so content operators can be converted even after their resource entry has been
 * replaced. Every actual colour conversion goes through a SampleProcessor; when the default
 * instance is used, operator colours fall back to a plain RGB-to-CMYK formula.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using SkiaSharp;

internal static partial class BlobSources {
    /// <summary>
    /// A NormalizedString built from the same lookup that ClassifyColorSpace classes as Rgb. It is
    /// the colour space passed when device-RGB operators are converted, and the value given to
    /// every name in the RewriteContentStream(content, rgbNames) overload.
    /// </summary>
    internal static readonly NormalizedString RgbColorSpaceName = new NormalizedString(StringLookup.sfz(-1029361761));

    /// <summary>
    /// Shallow count using the default SampleProcessor.Instance; returns the number of objects
    /// changed.
    /// </summary>
    public static int CountColorSpaceRefs(LoadedPdfDocument document) {
        return CountColorSpaceRefs(document, SampleProcessor.Instance);
    }

    /// <summary>
    /// Shallow pass: deep is false, so annotations, nested groups and group attributes are left
    /// alone.
    /// </summary>
    public static int CountColorSpaceRefs(LoadedPdfDocument document, SampleProcessor processor) {
        return CountColorSpaceRefsInPage(document, processor, false);
    }

    /// <summary>
    /// Returns 0 for a null document, otherwise the total number of objects changed across all
    /// pages. The visited set and colorant cache are created once and shared by every page, so
    /// resources shared between pages are converted only on the first page that reaches them.
    /// </summary>
    public static int CountColorSpaceRefsInPage(LoadedPdfDocument document, SampleProcessor processor, bool deep) {
        if (document == null) {
            return 0;
        }
        HashSet<NodeValue> visited = new HashSet<NodeValue>(new ReferenceEqualityComparer());
        Dictionary<PropertyBag, Dictionary<string, NodeValue>> colorantCache = new Dictionary<PropertyBag, Dictionary<string, NodeValue>>(new ReferenceEqualityComparer());
        int count = 0;
        for (int index = 0; index < document.GetPages().GetCount(); index++) {
            PropertyBag page = document.GetPages()[index].GetRoot();
            if (page == null) {
                continue;
            }
            // Resources may be inherited, so FindTerminalNode climbs from the page until a node
            // carries them.
            PropertyBag resources = FindTerminalNode(page);
            // Merging has to happen before conversion: GetColorProfileStream returns null for
            // contents with two or more parts, and such a page's content would otherwise never
            // be rewritten.
            MergeContentStreams(page);
            // The page content is rewritten before CountNodeColorRefs replaces colour-space
            // entries, so the colorant map is built from the original definitions.
            count += ConvertEmbeddedStream(GetColorProfileStream(page), resources, colorantCache, processor);
            count += CountNodeColorRefs(resources, visited, colorantCache, 0, processor);
            if (deep) {
                count += CountColorResourceRefs(page, visited, colorantCache, processor);
            }
            if (deep) {
                // Gets a fresh walked set so this recursion can revisit resources that the
                // conversion pass already marked in visited.
                count += CountNestedColorRefs(resources, visited, colorantCache, processor, new HashSet<NodeValue>(new ReferenceEqualityComparer()), 0);
            }
            if (deep) {
                count += CountResourceColorRefs(page, resources, processor, new HashSet<NodeValue>(new ReferenceEqualityComparer()), 0);
            }
        }
        return count;
    }

    /// <summary>
    /// Follows the link stored under one key from node to node and returns the first bag found
    /// under the other key, or null. The visited set stops the climb on a cyclic chain.
    /// </summary>
    private static PropertyBag FindTerminalNode(PropertyBag node) {
        HashSet<NodeValue> visited = new HashSet<NodeValue>(new ReferenceEqualityComparer());
        for (PropertyBag current = node; current != null && visited.Add(current); current = UnwrapReference(current.Get(StringLookup.sfz(-1029362053))) as PropertyBag) {
            PropertyBag found = UnwrapReference(current.Get(StringLookup.sfz(-1029361722))) as PropertyBag;
            if (found != null) {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Recursively converts one resources bag and returns the number of changes. It stops at depth
    /// 16 or when the bag was already handled. Forms, glyph procedures and patterns pass depth + 1,
    /// so deeply nested chains stop quietly instead of overflowing the stack.
    /// </summary>
    private static int CountNodeColorRefs(PropertyBag node, HashSet<NodeValue> visited, Dictionary<PropertyBag, Dictionary<string, NodeValue>> colorantCache, int depth, SampleProcessor processor) {
        if (node == null || depth > 16 || !visited.Add(node)) {
            return 0;
        }

        int count = 0;
        PropertyBag colorSpaces = UnwrapReference(node.Get(StringLookup.sfz(-1029362175))) as PropertyBag;
        if (colorSpaces != null) {
            // Builds and caches the colorant map before any entry is replaced; built afterwards,
            // it would see only the replacements and named spaces in content would no longer be
            // recognised.
            BuildColorantMap(node, colorantCache, processor);
            // Replacements are collected first so colorSpaces is not modified while its GetEntries()
            // entries are being enumerated.
            List<KeyValuePair<NormalizedString, NodeValue>> replacements = new List<KeyValuePair<NormalizedString, NodeValue>>();
            foreach (KeyValuePair<NormalizedString, NodeValue> entry in colorSpaces.GetEntries()) {
                NodeValue replacement = ResolveColorSpaceReplacement(entry.Value, processor);
                if (replacement == null) {
                    continue;
                }
                replacements.Add(new KeyValuePair<NormalizedString, NodeValue>(entry.Key, replacement));
            }

            foreach (KeyValuePair<NormalizedString, NodeValue> entry in replacements) {
                // An entry whose key starts with the looked-up prefix is removed instead of
                // replaced; every other key gets its replacement value.
                if (entry.Key.GetName().StartsWith(StringLookup.sfz(-1029351922), StringComparison.Ordinal)) {
                    colorSpaces.Remove(entry.Key);
                } else {
                    colorSpaces[entry.Key] = entry.Value;
                }
                colorSpaces.Update();
                count++;
            }
        }

        PropertyBag xObjects = UnwrapReference(node.Get(StringLookup.sfz(-1029361745))) as PropertyBag;
        if (xObjects != null) {
            // Each XObject stream is handled once; its subtype chooses image sample conversion or
            // form handling, which rewrites the form's content and then recurses into its own
            // resources.
            foreach (NodeValue item in xObjects.GetValues()) {
                PdfStreamObject stream = UnwrapReference(item) as PdfStreamObject;
                if (stream != null && visited.Add(stream)) {
                    NormalizedString subtype = UnwrapReference(stream.Get(StringLookup.sfz(-1029433788))) as NormalizedString;
                    if (subtype != null) {
                        if (subtype.GetName() == StringLookup.sfz(-1029332414)) {
                            count += ConvertCalibratedImage(stream, processor);
                        } else if (subtype.GetName() == StringLookup.sfz(-1029361699)) {
                            PropertyBag formResources = UnwrapReference(stream.Get(StringLookup.sfz(-1029361722))) as PropertyBag;
                            count += ConvertEmbeddedStream(stream, formResources, colorantCache, processor);
                            count += CountNodeColorRefs(formResources, visited, colorantCache, depth + 1, processor);
                        }
                    }
                }
            }
        }

        PropertyBag fonts = UnwrapReference(node.Get(StringLookup.sfz(-1029361692))) as PropertyBag;
        if (fonts != null) {
            foreach (NodeValue item in fonts.GetValues()) {
                PropertyBag font = UnwrapReference(item) as PropertyBag;
                NormalizedString subtype = font != null ? UnwrapReference(font.Get(StringLookup.sfz(-1029433788))) as NormalizedString : null;
                // Only fonts whose subtype matches the looked-up value carry glyph procedure
                // streams. Each glyph stream is rewritten against the font's own resources, and
                // then those resources are converted.
                if (subtype != null && subtype.GetName() == StringLookup.sfz(-1029433366) && visited.Add(font)) {
                    PropertyBag procedures = UnwrapReference(font.Get(StringLookup.sfz(-1029361903))) as PropertyBag;
                    PropertyBag fontResources = UnwrapReference(font.Get(StringLookup.sfz(-1029361722))) as PropertyBag;
                    if (procedures != null) {
                        foreach (NodeValue procedure in procedures.GetValues()) {
                            PdfStreamObject glyph = UnwrapReference(procedure) as PdfStreamObject;
                            if (glyph != null && visited.Add(glyph)) {
                                count += ConvertEmbeddedStream(glyph, fontResources, colorantCache, processor);
                            }
                        }
                    }

                    count += CountNodeColorRefs(fontResources, visited, colorantCache, depth + 1, processor);
                }
            }
        }

        PropertyBag patterns = UnwrapReference(node.Get(StringLookup.sfz(-1029361674))) as PropertyBag;
        if (patterns != null) {
            foreach (NodeValue item in patterns.GetValues()) {
                // A pattern that is a stream has its content and resources converted like a form.
                PdfStreamObject tiling = UnwrapReference(item) as PdfStreamObject;
                if (tiling != null && visited.Add(tiling)) {
                    PropertyBag patternResources = UnwrapReference(tiling.Get(StringLookup.sfz(-1029361722))) as PropertyBag;
                    count += ConvertEmbeddedStream(tiling, patternResources, colorantCache, processor);
                    count += CountNodeColorRefs(patternResources, visited, colorantCache, depth + 1, processor);
                }

                // PdfStreamObject converts to PropertyBag, so a stream item reaches this branch
                // too; only an item with a bag under the shading key changes anything here.
                PropertyBag pattern = UnwrapReference(item) as PropertyBag;
                if (pattern != null) {
                    count += ConvertDictionaryColorSpace(UnwrapReference(pattern.Get(StringLookup.sfz(-1029316497))) as PropertyBag, visited, processor);
                }
            }
        }

        PropertyBag shadings = UnwrapReference(node.Get(StringLookup.sfz(-1029316497))) as PropertyBag;
        if (shadings != null) {
            foreach (NodeValue item in shadings.GetValues()) {
                count += ConvertDictionaryColorSpace(UnwrapReference(item) as PropertyBag, visited, processor);
            }
        }

        return count;
    }

    /// <summary>
    /// Converts the colour space of one shading-like dictionary and returns 1 on change or 0
    /// otherwise. When the processor rejects the space, Lab and Other spaces are kept and any other
    /// space is swapped through ResolveColorSpaceReplacement. When it accepts the space, the
    /// function must be converted first and then the space becomes the Cmyk name.
    /// </summary>
    private static int ConvertDictionaryColorSpace(PropertyBag dictionary, HashSet<NodeValue> visited, SampleProcessor processor) {
        if (dictionary == null || !visited.Add(dictionary)) {
            return 0;
        }

        NodeValue colorSpace = dictionary.Get(StringLookup.sfz(-1029362175));
        ColorSpaceKind kind = ClassifyColorSpace(colorSpace, 0);
        if (!processor.Process(colorSpace)) {
            bool keep = kind == ColorSpaceKind.Other || kind == ColorSpaceKind.Lab;
            NodeValue replacement = keep ? null : ResolveColorSpaceReplacement(colorSpace, processor);
            if (replacement == null) {
                return 0;
            }

            dictionary[StringLookup.sfz(-1029362175)] = replacement;
            dictionary.Update();
            return 1;
        }

        NodeValue function = UnwrapReference(dictionary.Get(StringLookup.sfz(-1029312611)));
        if (function == null) {
            return 0;
        }

        // A function shared by several dictionaries is converted once; later dictionaries that
        // share it only get the name swap.
        if (!visited.Contains(function)) {
            if (!CanConvertColorSpaceChain(function, 0, UnwrapReference(colorSpace), processor, true)) {
                return 0;
            }
            visited.Add(function);
        }

        dictionary[StringLookup.sfz(-1029362175)] = new NormalizedString(StringLookup.sfz(-1029361777));
        dictionary.Update();
        return 1;
    }

    /// <summary>
    /// Checks and converts a function in place so that it yields four output components; returns
    /// false when it can't, or when nesting goes deeper than 8. An array of functions is always
    /// refused. The numeric type picks the strategy: 2 converts two three-value arrays, 3 converts
    /// every sub-function, and 0 or 4 need a stream plus an Rgb space. With apply false it only
    /// checks, and changes nothing.
    /// </summary>
    private static bool CanConvertColorSpaceChain(NodeValue function, int depth, NodeValue colorSpace, SampleProcessor processor, bool apply) {
        if (depth > 8) {
            return false;
        }

        if (function is ValueList) {
            return false;
        }

        PdfStreamObject stream = function as PdfStreamObject;
        PropertyBag dictionary = stream != null ? stream : function as PropertyBag;
        if (dictionary == null) {
            return false;
        }

        NumericValue functionType = UnwrapReference(dictionary.Get(StringLookup.sfz(-1029312630))) as NumericValue;
        if (functionType == null) {
            return false;
        }

        switch (functionType.ToInt32()) {
        case 2:
            return ConvertPairOfColorArrays(dictionary, colorSpace, processor, apply);
        case 3:
            return ConvertColorSpaceArray(dictionary, depth, colorSpace, processor, apply);
        case 0:
            return stream != null && ClassifyColorSpace(colorSpace, 0) == ColorSpaceKind.Rgb && ConvertStreamColorSpace(stream, colorSpace, processor, apply);
        case 4:
            return stream != null && ClassifyColorSpace(colorSpace, 0) == ColorSpaceKind.Rgb && ConvertPostScriptFunction(stream, apply);
        default:
            return false;
        }
    }

    /// <summary>
    /// Both arrays must hold exactly three numbers. Each is converted to four values and the range
    /// is set to four 0–1 pairs. For example, a function with three-value arrays ends up with
    /// four-value arrays and range [0 1 0 1 0 1 0 1].
    /// </summary>
    private static bool ConvertPairOfColorArrays(PropertyBag function, NodeValue colorSpace, SampleProcessor processor, bool apply) {
        ValueList low = UnwrapReference(function.Get(StringLookup.sfz(-1029312577))) as ValueList;
        ValueList high = UnwrapReference(function.Get(StringLookup.sfz(-1029312602))) as ValueList;
        if (low == null || high == null || low.Count() != 3 || high.Count() != 3) {
            return false;
        }

        ValueList convertedLow = ConvertColorArrayValues(low, colorSpace, processor);
        ValueList convertedHigh = ConvertColorArrayValues(high, colorSpace, processor);
        if (convertedLow == null || convertedHigh == null) {
            return false;
        }

        if (!apply) {
            return true;
        }

        function[StringLookup.sfz(-1029312577)] = convertedLow;
        function[StringLookup.sfz(-1029312602)] = convertedHigh;
        function[StringLookup.sfz(-1029321814)] = CreateDefaultRange(4);
        function.Update();
        return true;
    }

    /// <summary>
    /// Every sub-function must convert, and an empty list is refused. When converting, a check of
    /// every sub-function runs first, so none is changed unless all can be; only then is the outer
    /// range widened to four pairs.
    /// </summary>
    private static bool ConvertColorSpaceArray(PropertyBag function, int depth, NodeValue colorSpace, SampleProcessor processor, bool apply) {
        ValueList functions = UnwrapReference(function.Get(StringLookup.sfz(-1029312559))) as ValueList;
        if (functions == null || functions.Count() == 0 || (apply && !ConvertColorSpaceArray(function, depth, colorSpace, processor, false))) {
            return false;
        }

        for (int i = 0; i < functions.Count(); i++) {
            if (!CanConvertColorSpaceChain(UnwrapReference(functions[i]), depth + 1, colorSpace, processor, apply)) {
                return false;
            }
        }

        if (!apply) {
            return true;
        }

        function[StringLookup.sfz(-1029321814)] = CreateDefaultRange(4);
        function.Update();
        return true;
    }

    /// <summary>
    /// Accepts only 8-bit samples with a six-entry range, meaning three outputs. The decoded bytes
    /// are treated as RGB triples; for example, 768 bytes give 256 entries for the processor. The
    /// result is stored decoded, so both filter-related keys are removed.
    /// </summary>
    private static bool ConvertStreamColorSpace(PdfStreamObject stream, NodeValue colorSpace, SampleProcessor processor, bool apply) {
        NumericValue bits = UnwrapReference(stream.Get(StringLookup.sfz(-1029312575))) as NumericValue;
        ValueList range = UnwrapReference(stream.Get(StringLookup.sfz(-1029321814))) as ValueList;
        if (bits == null || bits.ToInt32() != 8 || range == null || range.Count() != 6) {
            return false;
        }

        byte[] samples;
        try {
            samples = stream.GetDecodedBytes();
        }
        catch (Exception) {
            return false;
        }

        if (samples == null || samples.Length == 0 || samples.Length % 3 != 0) {
            return false;
        }

        int count = samples.Length / 3;
        byte[] converted = processor.Process(colorSpace, samples, count);
        if (converted == null) {
            return false;
        }

        if (!apply) {
            return true;
        }

        stream.SetData(converted);
        stream.Remove(StringLookup.sfz(-1029361954));
        stream.Remove(StringLookup.sfz(-1029361971));
        ((PropertyBag)stream)[StringLookup.sfz(-1029321814)] = CreateDefaultRange(4);
        stream.SetDecoded(true);
        stream.Update();
        return true;
    }

    /// <summary>
    /// Requires a six-entry range and non-empty data. The text is read one byte per char, and the
    /// looked-up text is inserted just before the last '}'. For example, "{ a }" becomes "{ a " +
    /// inserted + "}". A body with no '}' is refused.
    /// </summary>
    private static bool ConvertPostScriptFunction(PdfStreamObject stream, bool apply) {
        ValueList range = UnwrapReference(stream.Get(StringLookup.sfz(-1029321814))) as ValueList;
        if (range == null || range.Count() != 6) {
            return false;
        }

        byte[] data;
        try {
            data = stream.GetDecodedBytes();
        }
        catch (Exception) {
            return false;
        }

        if (data == null || data.Length == 0) {
            return false;
        }

        string text = BytesToString(data, 0, data.Length);
        int end = text.LastIndexOf('}');
        if (end < 0) {
            return false;
        }

        if (!apply) {
            return true;
        }

        string rewritten = text.Substring(0, end) + StringLookup.sfz(-1029312523) + text.Substring(end);
        stream.SetData(StringToBytes(rewritten));
        stream.Remove(StringLookup.sfz(-1029361954));
        stream.Remove(StringLookup.sfz(-1029361971));
        ((PropertyBag)stream)[StringLookup.sfz(-1029321814)] = CreateDefaultRange(4);
        stream.SetDecoded(true);
        stream.Update();
        return true;
    }

    /// <summary>
    /// Formats the first three numbers of values, converts them and parses the result back into a
    /// new ValueList. Any non-numeric entry or a failed conversion gives null.
    /// </summary>
    private static ValueList ConvertColorArrayValues(ValueList values, NodeValue colorSpace, SampleProcessor processor) {
        List<string> components = new List<string>();
        for (int i = 0; i < 3; i++) {
            NumericValue number = UnwrapReference(values[i]) as NumericValue;
            if (number == null) {
                return null;
            }

            components.Add(number.ToSingle().ToString(StringLookup.sfz(-1029426505), CultureInfo.InvariantCulture));
        }

        string text = FormatColorComponents(components, colorSpace, processor);
        if (text == null) {
            return null;
        }

        ValueList result = new ValueList();
        // Relies on FormatColorComponents joining its parts with spaces; each part is parsed with
        // the invariant culture.
        foreach (string part in text.Split(new char[] { ' ' })) {
            result.Add(new NumericValue(double.Parse(part, CultureInfo.InvariantCulture)));
        }

        return result;
    }

    /// <summary>
    /// Maps a colour space to a ColorSpaceKind. Three fixed names map to Rgb, Gray and Cmyk, and
    /// every other name maps to Other. Arrays are classified by their first element. Depth caps
    /// recursion at 4, so a cyclic alternate chain ends as Other.
    /// </summary>
    internal static ColorSpaceKind ClassifyColorSpace(NodeValue colorSpace, int depth) {
        colorSpace = UnwrapReference(colorSpace);
        NormalizedString name = colorSpace as NormalizedString;
        if (name != null) {
            string text = name.GetName();
            if (text == StringLookup.sfz(-1029361761)) {
                return ColorSpaceKind.Rgb;
            }

            if (text == StringLookup.sfz(-1029365652)) {
                return ColorSpaceKind.Gray;
            }

            if (text == StringLookup.sfz(-1029361777)) {
                return ColorSpaceKind.Cmyk;
            }

            return ColorSpaceKind.Other;
        }

        ValueList array = colorSpace as ValueList;
        if (array == null || array.Count() == 0 || depth > 4) {
            return ColorSpaceKind.Other;
        }

        NormalizedString family = UnwrapReference(array[0]) as NormalizedString;
        if (family == null) {
            return ColorSpaceKind.Other;
        }

        string familyName = family.GetName();
        if (familyName == StringLookup.sfz(-1029362129)) {
            return ColorSpaceKind.Rgb;
        }

        if (familyName == StringLookup.sfz(-1029362143)) {
            return ColorSpaceKind.Gray;
        }

        if (familyName == StringLookup.sfz(-1029321807)) {
            return ColorSpaceKind.Lab;
        }

        // For this family the profile bag decides the kind: a component count of 3, 1 or 4 gives
        // Rgb, Gray or Cmyk, and any other count gives Other. Without a count, the kind comes from
        // the space stored under another key, one level deeper.
        if (familyName == StringLookup.sfz(-1029362128)) {
            PropertyBag profile = array.Count() > 1 ? UnwrapReference(array[1]) as PropertyBag : null;
            if (profile == null) {
                return ColorSpaceKind.Other;
            }

            NumericValue components = UnwrapReference(profile.Get(StringLookup.sfz(-1029436983))) as NumericValue;
            if (components != null) {
                if (components.ToInt32() == 3) {
                    return ColorSpaceKind.Rgb;
                }

                if (components.ToInt32() == 1) {
                    return ColorSpaceKind.Gray;
                }

                if (components.ToInt32() != 4) {
                    return ColorSpaceKind.Other;
                }

                return ColorSpaceKind.Cmyk;
            }

            return ClassifyColorSpace(profile.Get(StringLookup.sfz(-1029312892)), depth + 1);
        }

        return ColorSpaceKind.Other;
    }

    /// <summary>
    /// True only for a four-element array of the matching family whose base space (element 1) is
    /// Rgb or Lab and that the processor accepts.
    /// </summary>
    private static bool IsIccBasedArray(NodeValue colorSpace, SampleProcessor processor) {
        ValueList array = UnwrapReference(colorSpace) as ValueList;
        if (array == null || array.Count() != 4) {
            return false;
        }

        NormalizedString family = UnwrapReference(array[0]) as NormalizedString;
        bool matches = family != null && family.GetName() == StringLookup.sfz(-1029312844);
        if (matches) {
            ColorSpaceKind kind = ClassifyColorSpace(array[1], 0);
            matches = kind == ColorSpaceKind.Rgb || kind == ColorSpaceKind.Lab;
        }

        return matches && processor.Process(array[1]);
    }

    /// <summary>
    /// Returns the value that should replace a colour space, or null when nothing should change. A
    /// space the processor accepts becomes the Cmyk name. A Gray or Cmyk array collapses to the
    /// plain name of its kind, while a name that is already Gray or Cmyk returns null.
    /// </summary>
    private static NodeValue ResolveColorSpaceReplacement(NodeValue colorSpace, SampleProcessor processor) {
        NodeValue resolved = UnwrapReference(colorSpace);
        bool isName = resolved is NormalizedString;
        if (processor.Process(resolved)) {
            return new NormalizedString(StringLookup.sfz(-1029361777));
        }

        ColorSpaceKind kind = ClassifyColorSpace(resolved, 0);
        if (kind == ColorSpaceKind.Gray) {
            if (!isName) {
                return new NormalizedString(StringLookup.sfz(-1029365652));
            }

            return null;
        }

        if (kind == ColorSpaceKind.Cmyk) {
            if (!isName) {
                return new NormalizedString(StringLookup.sfz(-1029361777));
            }

            return null;
        }

        // Next the indexed-function form is tried, and finally the lookup-table form.
        ValueList indexed = ConvertIndexedColorSpace(resolved, processor);
        if (indexed != null) {
            return indexed;
        }

        if (!IsIccBasedArray(resolved, processor)) {
            return null;
        }

        // For the table form, the highest index plus one gives the entry count. For example, a
        // highest index of 255 gives 256 entries and needs at least 768 table bytes, read either
        // from the string or from the decoded stream. A failed stream read leaves table null,
        // which ends in null.
        ValueList array = (ValueList)resolved;
        NumericValue highest = UnwrapReference(array[2]) as NumericValue;
        NodeValue lookup = UnwrapReference(array[3]);
        byte[] table = null;
        EncodedText text = lookup as EncodedText;
        PdfStreamObject stream = lookup as PdfStreamObject;
        if (text != null) {
            table = text.GetBytes();
        }
        else if (stream != null) {
            try {
                table = stream.GetDecodedBytes();
            }
            catch (Exception) {
            }
        }

        if (highest == null || table == null) {
            return null;
        }

        int count = highest.ToInt32() + 1;
        if (count <= 0 || table.Length < count * 3) {
            return null;
        }

        byte[] converted = processor.Process(UnwrapReference(array[1]), table, count);
        if (converted == null) {
            return null;
        }

        // The rebuilt array keeps the family and highest index but uses the Cmyk name as base and
        // the converted bytes as a new string.
        ValueList result = new ValueList();
        result.Add(new NormalizedString(StringLookup.sfz(-1029312844)));
        result.Add(new NormalizedString(StringLookup.sfz(-1029361777)));
        result.Add(new NumericValue(highest.ToInt32()));
        result.Add(new EncodedText(converted));
        return result;
    }

    /// <summary>
    /// Handles a four-element array of another family whose alternate (element 2) is an accepted
    /// Rgb space and whose element 3 is a function dictionary of type 2. Its two endpoint colours
    /// are converted, and a new four-output type-2 function is built from them; the original
    /// dictionary is left unchanged.
    /// </summary>
    private static ValueList ConvertIndexedColorSpace(NodeValue colorSpace, SampleProcessor processor) {
        ValueList array = colorSpace as ValueList;
        if (array == null || array.Count() != 4) {
            return null;
        }

        NormalizedString family = UnwrapReference(array[0]) as NormalizedString;
        if ((object)family == null || family.GetName() != StringLookup.sfz(-1029362086)) {
            return null;
        }

        NodeValue alternate = UnwrapReference(array[2]);
        if (ClassifyColorSpace(alternate, 0) != ColorSpaceKind.Rgb || !processor.Process(alternate)) {
            return null;
        }

        LookupContext context = default(LookupContext);
        context.FunctionDictionary = UnwrapReference(array[3]) as PropertyBag;
        if (context.FunctionDictionary == null) {
            return null;
        }

        NumericValue functionType = UnwrapReference(context.FunctionDictionary.Get(StringLookup.sfz(-1029312630))) as NumericValue;
        if (functionType == null || functionType.ToInt32() != 2) {
            return null;
        }

        // Missing or malformed endpoint arrays fall back to all 0 for the low end and all 1 for
        // the high end.
        double[] low = ReadComponentRange(StringLookup.sfz(-1029312577), 0d, ref context);
        double[] high = ReadComponentRange(StringLookup.sfz(-1029312602), 1d, ref context);
        byte[] samples = new byte[6];
        for (int i = 0; i < 3; i++) {
            // Endpoints are clamped to 0–1 and scaled to bytes. For example, 0.5 becomes
            // round(127.5) = 128, and 1.2 clamps to 255.
            samples[i] = (byte)Math.Round(Math.Max(0d, Math.Min(1d, low[i])) * 255d);
            samples[3 + i] = (byte)Math.Round(Math.Max(0d, Math.Min(1d, high[i])) * 255d);
        }

        context.ConvertedSamples = processor.Process(alternate, samples, 2);
        if (context.ConvertedSamples == null) {
            return null;
        }

        PropertyBag function = new PropertyBag();
        function[StringLookup.sfz(-1029312630)] = new NumericValue(2);
        // The domain and the value under the looked-up key are copied when present; otherwise [0
        // 1] and 1 are used.
        function[StringLookup.sfz(-1029312862)] = context.FunctionDictionary.Get(StringLookup.sfz(-1029312862)) ?? CreateDefaultRange(1);
        // The processor returns four bytes per sample, so the low colour starts at offset 0 and
        // the high colour at offset 4.
        function[StringLookup.sfz(-1029312577)] = ReadSampleVector(0, ref context);
        function[StringLookup.sfz(-1029312602)] = ReadSampleVector(4, ref context);
        function[StringLookup.sfz(-1029436983)] = context.FunctionDictionary.Get(StringLookup.sfz(-1029436983)) ?? new NumericValue(1);
        ValueList result = new ValueList();
        result.Add(array[0]);
        result.Add(array[1]);
        result.Add(new NormalizedString(StringLookup.sfz(-1029361777)));
        result.Add(function);
        return result;
    }

    /// <summary>
    /// Converts one 8-bit RGB pixel to four CMYK bytes at offset, using the largest channel as
    /// brightness. Example: (255,128,0) gives max 1 and writes 0, round(0.498×255) = 127, 255 and
    /// 0. Example: (128,128,128) gives 0, 0, 0 and 127. Pure black is handled separately to avoid
    /// dividing by zero and writes 0, 0, 0, 255.
    /// </summary>
    internal static void RgbToCmykBytes(byte red, byte green, byte blue, byte[] output, int offset) {
        double r = red / 255d;
        double g = green / 255d;
        double b = blue / 255d;
        double max = Math.Max(r, Math.Max(g, b));
        if (max <= 0d) {
            output[offset] = 0;
            output[offset + 1] = 0;
            output[offset + 2] = 0;
            output[offset + 3] = 255;
            return;
        }

        output[offset] = (byte)Math.Round((max - r) / max * 255d);
        output[offset + 1] = (byte)Math.Round((max - g) / max * 255d);
        output[offset + 2] = (byte)Math.Round((max - b) / max * 255d);
        output[offset + 3] = (byte)Math.Round((1d - max) * 255d);
    }

    /// <summary>
    /// Maps each colour-space resource name to its original definition when that definition is Rgb
    /// or Lab and the processor accepts it. The result is cached per resources bag, so the first
    /// call fixes the map; a null resources bag gives a null map.
    /// </summary>
    private static Dictionary<string, NodeValue> BuildColorantMap(PropertyBag resources, Dictionary<PropertyBag, Dictionary<string, NodeValue>> cache, SampleProcessor processor) {
        if (resources == null) {
            return null;
        }

        Dictionary<string, NodeValue> map;
        if (cache.TryGetValue(resources, out map)) {
            return map;
        }

        map = new Dictionary<string, NodeValue>(StringComparer.Ordinal);
        PropertyBag colorSpaces = UnwrapReference(resources.Get(StringLookup.sfz(-1029362175))) as PropertyBag;
        if (colorSpaces != null) {
            foreach (KeyValuePair<NormalizedString, NodeValue> entry in colorSpaces.GetEntries()) {
                ColorSpaceKind kind = ClassifyColorSpace(entry.Value, 0);
                bool convertible = kind == ColorSpaceKind.Rgb || kind == ColorSpaceKind.Lab;
                if (convertible && processor.Process(entry.Value)) {
                    map[entry.Key.GetName()] = UnwrapReference(entry.Value);
                }
            }
        }

        cache[resources] = map;
        return map;
    }

    /// <summary>
    /// Builds count 0–1 pairs; for example, 4 gives [0 1 0 1 0 1 0 1].
    /// </summary>
    private static ValueList CreateDefaultRange(int count) {
        ValueList range = new ValueList();
        for (int i = 0; i < count; i++) {
            range.Add(new NumericValue(0));
            range.Add(new NumericValue(1));
        }

        return range;
    }

    /// <summary>
    /// Converts one image XObject and returns 1 on change. Lab images are re-encoded pixel by
    /// pixel. Images that are not Rgb, or that the processor rejects, only get their colour-space
    /// entry swapped. Accepted 8-bit RGB images have their samples converted.
    /// </summary>
    private static int ConvertCalibratedImage(PdfStreamObject image, SampleProcessor processor) {
        NodeValue colorSpace = image.Get(StringLookup.sfz(-1029362175));
        ColorSpaceKind kind = ClassifyColorSpace(colorSpace, 0);
        if (kind == ColorSpaceKind.Lab) {
            if (!processor.Process(colorSpace)) {
                return 0;
            }

            return ConvertLabImage(image, colorSpace, processor);
        }

        if (kind != ColorSpaceKind.Rgb || !processor.Process(colorSpace)) {
            NodeValue replacement = ResolveColorSpaceReplacement(colorSpace, processor);
            if (replacement == null) {
                return 0;
            }

            ((PropertyBag)image)[StringLookup.sfz(-1029362175)] = replacement;
            image.Update();
            return 1;
        }

        NumericValue bits = UnwrapReference(image.Get(StringLookup.sfz(-1029317663))) as NumericValue;
        NumericValue width = UnwrapReference(image.Get(StringLookup.sfz(-1029317690))) as NumericValue;
        NumericValue height = UnwrapReference(image.Get(StringLookup.sfz(-1029317646))) as NumericValue;
        if (bits == null || bits.ToInt32() != 8 || width == null || height == null) {
            return 0;
        }

        if (width.ToInt32() <= 0 || height.ToInt32() <= 0) {
            return 0;
        }

        // An image that image.ContainsKey reports for this key is left unchanged.
        if (image.ContainsKey(StringLookup.sfz(-1029317866))) {
            return 0;
        }

        byte[] samples = GetDecodedSamples(image, width.ToInt32(), height.ToInt32());
        // Samples must decode to exactly width × height × 3 bytes, and the decode array is applied
        // before conversion, because the decode entry is removed afterwards.
        if (samples == null || !ApplySampleRange(image, samples, 3)) {
            return 0;
        }

        int pixelCount = width.ToInt32() * height.ToInt32();
        byte[] converted = processor.Process(UnwrapReference(colorSpace), samples, pixelCount);
        if (converted == null) {
            return 0;
        }

        // Whether the image used this filter decides the output: such an image is re-encoded
        // through JpegEncoder.EncodeRgb and gets that filter with a new parameter bag, while any other image is
        // stored raw with no filter.
        bool keepFilter = HasFilterName(image, StringLookup.sfz(-1029317824));
        ((PropertyBag)image)[StringLookup.sfz(-1029362175)] = new NormalizedString(StringLookup.sfz(-1029361777));
        image.Remove(StringLookup.sfz(-1029361971));
        image.Remove(StringLookup.sfz(-1029317882));
        if (keepFilter) {
            image.SetData(JpegEncoder.EncodeRgb(converted, width.ToInt32(), height.ToInt32(), 90));
            ((PropertyBag)image)[StringLookup.sfz(-1029361954)] = new NormalizedString(StringLookup.sfz(-1029317824));
            PropertyBag parameters = new PropertyBag();
            parameters[StringLookup.sfz(-1029312815)] = new NumericValue(0);
            ((PropertyBag)image)[StringLookup.sfz(-1029361971)] = parameters;
            image.SetDecoded(false);
        } else {
            image.SetData(converted);
            image.Remove(StringLookup.sfz(-1029361954));
            image.SetDecoded(true);
        }

        image.Update();
        return 1;
    }

    /// <summary>
    /// Re-encodes an 8-bit Lab image directly to four bytes per pixel and returns 1 on success.
    /// Images with either of the two filters, or with the key image.ContainsKey checks, are skipped. The
    /// data must hold at least three bytes per pixel.
    /// </summary>
    private static int ConvertLabImage(PdfStreamObject image, NodeValue colorSpace, SampleProcessor processor) {
        NumericValue bits = UnwrapReference(image.Get(StringLookup.sfz(-1029317663))) as NumericValue;
        NumericValue width = UnwrapReference(image.Get(StringLookup.sfz(-1029317690))) as NumericValue;
        NumericValue height = UnwrapReference(image.Get(StringLookup.sfz(-1029317646))) as NumericValue;
        if (bits == null || bits.ToInt32() != 8 || width == null || height == null || width.ToInt32() <= 0 || height.ToInt32() <= 0) {
            return 0;
        }

        if (image.ContainsKey(StringLookup.sfz(-1029317866)) || HasFilterName(image, StringLookup.sfz(-1029317824)) || HasFilterName(image, StringLookup.sfz(-1029312828))) {
            return 0;
        }

        int pixelCount = width.ToInt32() * height.ToInt32();
        byte[] data;
        try {
            data = image.GetDecodedBytes();
        }
        catch (Exception) {
            return 0;
        }

        if (data == null || data.Length < pixelCount * 3) {
            return 0;
        }

        // Default component ranges are L 0–100 and a/b −100–100. The Lab parameters override the
        // a/b ranges, and a decode array of six or more entries then overrides all six. For
        // example, an L byte of 128 maps to 0 + 128×100/255 ≈ 50.2.
        double[] ranges = new double[] { 0d, 100d, -100d, 100d, -100d, 100d };
        ValueList array = UnwrapReference(colorSpace) as ValueList;
        PropertyBag parameters = array != null && array.Count() > 1 ? UnwrapReference(array[1]) as PropertyBag : null;
        ValueList labRange = parameters != null ? UnwrapReference(parameters.Get(StringLookup.sfz(-1029321814))) as ValueList : null;
        if (labRange != null && labRange.Count() >= 4) {
            for (int i = 0; i < 4; i++) {
                NumericValue bound = UnwrapReference(labRange[i]) as NumericValue;
                if (bound != null) {
                    ranges[2 + i] = bound.ToSingle();
                }
            }
        }

        ValueList decode = UnwrapReference(image.Get(StringLookup.sfz(-1029317882))) as ValueList;
        if (decode != null && decode.Count() >= 6) {
            for (int j = 0; j < 6; j++) {
                NumericValue bound = UnwrapReference(decode[j]) as NumericValue;
                if (bound != null) {
                    ranges[j] = bound.ToSingle();
                }
            }
        }

        byte[] output = new byte[pixelCount * 4];
        Dictionary<int, byte[]> cache = new Dictionary<int, byte[]>();
        for (int k = 0; k < pixelCount; k++) {
            // The three bytes are packed into a 24-bit key, so each distinct Lab colour reaches
            // the processor only once. A single failed conversion abandons the image.
            int key = data[k * 3] << 16 | data[k * 3 + 1] << 8 | data[k * 3 + 2];
            byte[] cmyk;
            if (!cache.TryGetValue(key, out cmyk)) {
                double[] lab = new double[3];
                for (int l = 0; l < 3; l++) {
                    lab[l] = ranges[l * 2] + data[k * 3 + l] * (ranges[l * 2 + 1] - ranges[l * 2]) / 255d;
                }

                double[] result = processor.Process(colorSpace, lab);
                if (result == null) {
                    return 0;
                }

                cmyk = new byte[4];
                for (int m = 0; m < 4; m++) {
                    // Processor results are clamped to 0–1 and scaled; for example, 0.25 becomes
                    // round(63.75) = 64.
                    cmyk[m] = (byte)Math.Round(Math.Max(0d, Math.Min(1d, result[m])) * 255d);
                }

                cache[key] = cmyk;
            }

            Buffer.BlockCopy(cmyk, 0, output, k * 4, 4);
        }

        ((PropertyBag)image)[StringLookup.sfz(-1029362175)] = new NormalizedString(StringLookup.sfz(-1029361777));
        image.Remove(StringLookup.sfz(-1029317882));
        image.Remove(StringLookup.sfz(-1029361971));
        image.Remove(StringLookup.sfz(-1029361954));
        image.SetData(output);
        image.SetDecoded(true);
        image.Update();
        return 1;
    }

    /// <summary>
    /// The filter entry may be a single name or an array of names; any other value counts as not
    /// having the filter.
    /// </summary>
    private static bool HasFilterName(PdfStreamObject stream, string name) {
        NodeValue filter = UnwrapReference(stream.Get(StringLookup.sfz(-1029361954)));
        NormalizedString single = filter as NormalizedString;
        if (single != null) {
            return single.GetName() == name;
        }

        ValueList filters = filter as ValueList;
        if (filters == null) {
            return false;
        }

        for (int i = 0; i < filters.Count(); i++) {
            NormalizedString entry = UnwrapReference(filters[i]) as NormalizedString;
            if (entry != null && entry.GetName() == name) {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Maps samples in place through the decode array onto 0–255 and returns false when the array
    /// has the wrong length or holds a non-number. The identity array [0 1 0 1 …] leaves the
    /// samples unchanged. With a component pair [1 0], byte 0 becomes 255 and byte 255 becomes 0.
    /// Results outside 0–1 are clamped.
    /// </summary>
    internal static bool ApplySampleRange(PdfStreamObject image, byte[] samples, int components) {
        ValueList decode = UnwrapReference(image.Get(StringLookup.sfz(-1029317882))) as ValueList;
        if (decode == null) {
            return true;
        }

        if (decode.Count() != 2 * components) {
            return false;
        }

        double[] bounds = new double[2 * components];
        bool identity = true;
        for (int i = 0; i < bounds.Length; i++) {
            NumericValue bound = UnwrapReference(decode[i]) as NumericValue;
            if (bound == null) {
                return false;
            }

            bounds[i] = bound.ToSingle();
            if (Math.Abs(bounds[i] - i % 2) > 1E-06) {
                identity = false;
            }
        }

        if (identity) {
            return true;
        }

        for (int j = 0; j < samples.Length; j++) {
            int component = j % components;
            double value = bounds[2 * component] + samples[j] / 255d * (bounds[2 * component + 1] - bounds[2 * component]);
            samples[j] = (byte)Math.Round(value < 0d ? 0d : value > 1d ? 255d : value * 255d);
        }

        return true;
    }

    /// <summary>
    /// Tries each candidate from EnumerateSampleData in turn and returns the first that yields
    /// exactly width × height × 3 bytes, or null. A candidate of that exact size is used as is.
    /// Otherwise, when the key is present, SetHelpers.RemovePngPredictors is tried, with a longer result trimmed to
    /// size. Finally the candidate is decoded as a bitmap.
    /// </summary>
    internal static byte[] GetDecodedSamples(PdfStreamObject image, int width, int height) {
        foreach (byte[] candidate in EnumerateSampleData(image)) {
            if (candidate == null || candidate.Length == 0) {
                continue;
            }

            if (candidate.Length == width * height * 3) {
                return candidate;
            }

            if (image.ContainsKey(StringLookup.sfz(-1029361971))) {
                byte[] decoded = null;
                try {
                    byte[] input;
                    // The single-argument SetHelpers.Inflate pass runs first only when the candidate
                    // is short and carries the looked-up filter; if it returns null, the candidate
                    // itself is used.
                    if (candidate.Length >= width * height * 3 || !HasFilterName(image, StringLookup.sfz(-1029317842))) {
                        input = candidate;
                    }
                    else {
                        input = SetHelpers.Inflate(candidate) ?? candidate;
                    }

                    decoded = SetHelpers.RemovePngPredictors(image, input, width, 3);
                }
                catch (Exception) {
                }

                if (decoded != null && decoded.Length >= width * height * 3) {
                    if (decoded.Length == width * height * 3) {
                        return decoded;
                    }

                    byte[] trimmed = new byte[width * height * 3];
                    Array.Copy(decoded, trimmed, trimmed.Length);
                    return trimmed;
                }
            }

            byte[] bitmap = DecodeBitmapToRgb(candidate, width, height);
            if (bitmap != null) {
                return bitmap;
            }
        }

        return null;
    }

    /// <summary>
    /// Decodes an encoded image with SkiaSharp and returns row-major RGB bytes, dropping alpha. It
    /// returns null when decoding fails or the size differs from the image dictionary.
    /// </summary>
    private static byte[] DecodeBitmapToRgb(byte[] data, int width, int height) {
        try {
            using (SKBitmap bitmap = SKBitmap.Decode(data)) {
                if (bitmap == null || bitmap.Width != width || bitmap.Height != height) {
                    return null;
                }

                byte[] rgb = new byte[width * height * 3];
                int offset = 0;
                for (int y = 0; y < height; y++) {
                    for (int x = 0; x < width; x++) {
                        SKColor pixel = bitmap.GetPixel(x, y);
                        rgb[offset++] = pixel.Red;
                        rgb[offset++] = pixel.Green;
                        rgb[offset++] = pixel.Blue;
                    }
                }

                return rgb;
            }
        }
        catch (Exception) {
            return null;
        }
    }

    /// <summary>
    /// Rewrites one content stream against the colorant map of its resources and returns 1 when new
    /// bytes were written. A null stream, a failed read or an unchanged result gives 0.
    /// </summary>
    private static int ConvertEmbeddedStream(PdfStreamObject stream, PropertyBag resources, Dictionary<PropertyBag, Dictionary<string, NodeValue>> colorantCache, SampleProcessor processor) {
        if (stream == null) {
            return 0;
        }

        byte[] content;
        try {
            stream.Decode();
            content = stream.GetRawBytes();
        }
        catch (Exception) {
            return 0;
        }

        byte[] rewritten = RewriteContentStream(content, BuildColorantMap(resources, colorantCache, processor), processor);
        if (rewritten == null) {
            return 0;
        }

        stream.SetData(rewritten);
        return 1;
    }

    /// <summary>
    /// Converts only device-RGB operators; with no named spaces, name-based operators are left
    /// alone.
    /// </summary>
    internal static byte[] RewriteContentStream(byte[] content) {
        return RewriteContentStream(content, null);
    }

    /// <summary>
    /// Treats every listed resource name as RGB and always uses the default processor.
    /// </summary>
    internal static byte[] RewriteContentStream(byte[] content, HashSet<string> rgbNames) {
        Dictionary<string, NodeValue> map = null;
        if (rgbNames != null) {
            map = new Dictionary<string, NodeValue>(StringComparer.Ordinal);
            foreach (string name in rgbNames) {
                map[name] = RgbColorSpaceName;
            }
        }

        return RewriteContentStream(content, map, SampleProcessor.Instance);
    }

    /// <summary>
    /// Returns null for empty input, for content with no edits, and when the rewrite throws,
    /// including when the edit order check fails.
    /// </summary>
    internal static byte[] RewriteContentStream(byte[] content, Dictionary<string, NodeValue> colorants, SampleProcessor processor) {
        if (content == null || content.Length == 0) {
            return null;
        }

        try {
            return RewriteContentOperators(content, colorants, processor);
        }
        catch (Exception) {
            return null;
        }
    }

    /// <summary>
    /// Tokenises the content in one forward pass and records edits as [start, end) byte ranges with
    /// replacement text. The current fill and stroke colour spaces are tracked so that
    /// three-operand colour operators can be converted in the space that was last selected. Numeric
    /// operands build up until an operator consumes them; strings, arrays, braces and inline images
    /// clear them.
    /// </summary>
    private static byte[] RewriteContentOperators(byte[] content, Dictionary<string, NodeValue> colorants, SampleProcessor processor) {
        int length = content.Length;
        int position = 0;
        int operandStart = -1;
        List<string> operands = new List<string>();
        List<KeyValuePair<int[], string>> edits = new List<KeyValuePair<int[], string>>();
        NodeValue fillSpace = null;
        NodeValue strokeSpace = null;
        string lastName = null;
        int nameStart = -1;
        while (position < length) {
            byte current = content[position];
            if (IsPdfWhitespace(current)) {
                position++;
            }
            else if (current == 37) {
                while (position < length && content[position] != 10 && content[position] != 13) {
                    position++;
                }
            }
            else if (current == 40) {
                position = SkipLiteralString(content, position, length);
                ResetOperandStack(operands, ref operandStart);
            }
            else if (current == 60) {
                // A "<<" dictionary opener is skipped without clearing operands; a single '<'
                // starts a hex string.
                if (position + 1 < length && content[position + 1] == 60) {
                    position += 2;
                }
                else {
                    position = SkipHexStringEnd(content, position, length);
                    ResetOperandStack(operands, ref operandStart);
                }
            }
            else if (current == 62) {
                position += position + 1 < length && content[position + 1] == 62 ? 2 : 1;
            }
            else if (current == 91 || current == 93 || current == 123 || current == 125) {
                position++;
                ResetOperandStack(operands, ref operandStart);
            }
            else if (current == 47) {
                // A name is remembered with its start so that a following colour-space operator
                // can replace both the name and the operator.
                int start = position + 1;
                nameStart = position;
                position = ReadNameToken(content, position, length);
                lastName = BytesToString(content, start, position);
            }
            else {
                int tokenStart = position;
                while (position < length && !IsPdfWhitespace(content[position]) && !IsPdfDelimiter(content[position])) {
                    position++;
                }

                string token = BytesToString(content, tokenStart, position);
                // An empty token only occurs on a ')' that no string consumed; stepping one byte
                // keeps the loop moving.
                if (token.Length == 0) {
                    position++;
                }
                else if (IsNumericToken(token)) {
                    if (operands.Count == 0) {
                        // The first number's position marks where a later replacement begins.
                        operandStart = tokenStart;
                    }

                    operands.Add(token);
                }
                else if (token == StringLookup.sfz(-1029361919)) {
                    // Inline image data is binary, so scanning jumps past the terminator that
                    // FindInlineImageData finds.
                    position = FindInlineImageData(content, position, length);
                    ResetOperandStack(operands, ref operandStart);
                }
                else {
                    // A device-RGB operator with exactly three operands is replaced from its first
                    // operand through the operator by the converted values and one of two other
                    // operators. The tracked space is cleared because the operator selects a
                    // device colour.
                    if ((token == StringLookup.sfz(-1029361912) || token == StringLookup.sfz(-1029361869)) && operands.Count == 3) {
                        string cmyk = FormatColorComponents(operands, RgbColorSpaceName, processor);
                        if (cmyk != null) {
                            edits.Add(new KeyValuePair<int[], string>(new int[] { operandStart, position }, cmyk + StringLookup.sfz(-1029434832) + (token == StringLookup.sfz(-1029361912) ? StringLookup.sfz(-1029390516) : StringLookup.sfz(-1029435931))));
                        }

                        if (token == StringLookup.sfz(-1029361912)) {
                            fillSpace = null;
                        }
                        else {
                            strokeSpace = null;
                        }
                    }
                    else if (token == StringLookup.sfz(-1029361862) || token == StringLookup.sfz(-1029361883)) {
                        // A set-space operator whose name matches the RGB name is rewritten to the
                        // fixed text plus the operator, and RGB is tracked. Any other name is
                        // looked up in the colorant map, and an unknown name tracks null so later
                        // values stay untouched.
                        bool isRgb = lastName == StringLookup.sfz(-1029361761);
                        if (isRgb && nameStart >= 0) {
                            edits.Add(new KeyValuePair<int[], string>(new int[] { nameStart, position }, StringLookup.sfz(-1029312780) + token));
                        }

                        NodeValue space;
                        if (!isRgb) {
                            NodeValue found;
                            space = lastName != null && colorants != null && colorants.TryGetValue(lastName, out found) ? found : null;
                        }
                        else {
                            space = RgbColorSpaceName;
                        }

                        if (token == StringLookup.sfz(-1029361862)) {
                            fillSpace = space;
                        }
                        else {
                            strokeSpace = space;
                        }
                    }
                    else if ((token == StringLookup.sfz(-1029361876) || token == StringLookup.sfz(-1029361808)) && fillSpace != null && operands.Count == 3) {
                        string fill = FormatColorComponents(operands, fillSpace, processor);
                        if (fill != null) {
                            edits.Add(new KeyValuePair<int[], string>(new int[] { operandStart, position }, fill + StringLookup.sfz(-1029434832) + token));
                        }
                    }
                    else if ((token == StringLookup.sfz(-1029361833) || token == StringLookup.sfz(-1029361798)) && strokeSpace != null && operands.Count == 3) {
                        string stroke = FormatColorComponents(operands, strokeSpace, processor);
                        if (stroke != null) {
                            edits.Add(new KeyValuePair<int[], string>(new int[] { operandStart, position }, stroke + StringLookup.sfz(-1029434832) + token));
                        }
                    }
                    else if (token == StringLookup.sfz(-1029398569) || token == StringLookup.sfz(-1029438450)) {
                        if (token == StringLookup.sfz(-1029398569)) {
                            fillSpace = null;
                        }
                        else {
                            strokeSpace = null;
                        }
                    }
                    else if (token == StringLookup.sfz(-1029390516) || token == StringLookup.sfz(-1029435931)) {
                        if (token == StringLookup.sfz(-1029390516)) {
                            fillSpace = null;
                        }
                        else {
                            strokeSpace = null;
                        }
                    }

                    // Every operator consumes the operands and any pending name, whether or not it
                    // was rewritten.
                    ResetOperandStack(operands, ref operandStart);
                    lastName = null;
                    nameStart = -1;
                }
            }
        }

        // No edits means no change, which callers treat as nothing to write.
        if (edits.Count == 0) {
            return null;
        }

        MemoryStream output = new MemoryStream(length + edits.Count * 8);
        int copied = 0;
        foreach (KeyValuePair<int[], string> edit in edits) {
            // Edits are recorded in ascending position order; an overlap throws, and the caller
            // turns that into null.
            if (edit.Key[0] < copied) {
                throw new Exception(StringLookup.sfz(-1029328552));
            }

            output.Write(content, copied, edit.Key[0] - copied);
            byte[] replacement = StringToBytes(edit.Value);
            output.Write(replacement, 0, replacement.Length);
            copied = edit.Key[1];
        }

        if (copied < length) {
            output.Write(content, copied, length - copied);
        }

        return output.ToArray();
    }

    /// <summary>
    /// Converts three RGB strings in 0–1 to CMYK text and returns null when any value fails to
    /// parse or is out of range, which leaves the operator as it was. Example: "1 0.5 0" gives
    /// black 0, cyan 0, magenta 0.5 and yellow 1; "0 0 0" takes the black branch and gives 0 0 0 1.
    /// </summary>
    internal static string FormatCmykValues(List<string> components) {
        double red;
        double green;
        double blue;
        if (!TryParseNumber(components[0], out red) || !TryParseNumber(components[1], out green) || !TryParseNumber(components[2], out blue)) {
            return null;
        }

        if (red < 0d || red > 1d || green < 0d || green > 1d || blue < 0d || blue > 1d) {
            return null;
        }

        double black = 1d - Math.Max(red, Math.Max(green, blue));
        double cyan;
        double magenta;
        double yellow;
        if (black >= 1d) {
            cyan = 0d;
            magenta = 0d;
            yellow = 0d;
            black = 1d;
        }
        else {
            cyan = (1d - red - black) / (1d - black);
            magenta = (1d - green - black) / (1d - black);
            yellow = (1d - blue - black) / (1d - black);
        }

        return FormatColorComponent(cyan) + StringLookup.sfz(-1029434832) + FormatColorComponent(magenta) + StringLookup.sfz(-1029434832) + FormatColorComponent(yellow) + StringLookup.sfz(-1029434832) + FormatColorComponent(black);
    }

    /// <summary>
    /// With the default processor the formula in FormatCmykValues is used and the colour space is
    /// ignored; any other processor gets the parsed numbers and must return at least four values.
    /// </summary>
    private static string FormatColorComponents(List<string> components, NodeValue colorSpace, SampleProcessor processor) {
        if (processor == SampleProcessor.Instance) {
            return FormatCmykValues(components);
        }

        double[] values = new double[components.Count];
        for (int i = 0; i < values.Length; i++) {
            if (!TryParseNumber(components[i], out values[i])) {
                return null;
            }
        }

        double[] result = processor.Process(colorSpace, values);
        if (result != null) {
            return FormatColorComponent(result[0]) + StringLookup.sfz(-1029434832) + FormatColorComponent(result[1]) + StringLookup.sfz(-1029434832) + FormatColorComponent(result[2]) + StringLookup.sfz(-1029434832) + FormatColorComponent(result[3]);
        }

        return null;
    }

    /// <summary>
    /// Clamps to 0–1 before formatting; if formatting yields empty text, the looked-up fallback
    /// text is returned.
    /// </summary>
    private static string FormatColorComponent(double value) {
        if (value < 0d) {
            value = 0d;
        }

        if (value > 1d) {
            value = 1d;
        }

        string text = value.ToString(StringLookup.sfz(-1029312791), CultureInfo.InvariantCulture);
        if (text.Length != 0) {
            return text;
        }

        return StringLookup.sfz(-1029434808);
    }

    private static void ResetOperandStack(List<string> operands, ref int operandStart) {
        operands.Clear();
        operandStart = -1;
    }

    private static bool TryParseNumber(string text, out double value) {
        return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    /// <summary>
    /// Cheap first-character check before parsing, so operator names never reach TryParseNumber.
    /// </summary>
    private static bool IsNumericToken(string token) {
        char first = token[0];
        if (first == '+' || first == '-' || first == '.' || (first >= '0' && first <= '9')) {
            double value;
            return TryParseNumber(token, out value);
        }

        return false;
    }

    /// <summary>
    /// Concatenates a page's content parts into one new stream, with a newline after each part so
    /// tokens at the joins stay separate. Any unreadable or non-stream part aborts the merge and
    /// leaves the page unchanged; fewer than two parts needs no merge.
    /// </summary>
    private static void MergeContentStreams(PropertyBag page) {
        ValueList parts = UnwrapReference(page.Get(StringLookup.sfz(-1029361730))) as ValueList;
        if (parts == null || parts.Count() < 2) {
            return;
        }

        MemoryStream buffer = new MemoryStream();
        foreach (NodeValue item in parts.GetItems()) {
            PdfStreamObject stream = UnwrapReference(item) as PdfStreamObject;
            if (stream == null) {
                return;
            }

            byte[] data;
            try {
                data = stream.GetDecodedBytes();
            }
            catch (Exception) {
                return;
            }

            if (data == null) {
                return;
            }

            buffer.Write(data, 0, data.Length);
            buffer.WriteByte(10);
        }

        PdfStreamObject merged = new PdfStreamObject();
        merged.SetData(buffer.ToArray());
        merged.SetDecoded(true);
        page[StringLookup.sfz(-1029361730)] = new ItemWrapper(merged);
        page.Update();
    }

    /// <summary>
    /// Sets a group's colour-space entry to the Cmyk name when the processor accepts it, then
    /// recurses through the resources of XObjects and patterns. visited stops repeats within this
    /// pass, and recursion stops past depth 16.
    /// </summary>
    private static int CountResourceColorRefs(PropertyBag owner, PropertyBag resources, SampleProcessor processor, HashSet<NodeValue> visited, int depth) {
        if (depth > 16) {
            return 0;
        }

        int count = 0;
        PropertyBag group = UnwrapReference(owner?.Get(StringLookup.sfz(-1029361820))) as PropertyBag;
        if (group != null && visited.Add(group) && processor.Process(group.Get(StringLookup.sfz(-1029361883)))) {
            group[StringLookup.sfz(-1029361883)] = new NormalizedString(StringLookup.sfz(-1029361777));
            group.Update();
            count++;
        }

        if (resources == null || !visited.Add(resources)) {
            return count;
        }

        string[] keys = new string[] { StringLookup.sfz(-1029361745), StringLookup.sfz(-1029361674) };
        foreach (string key in keys) {
            PropertyBag entries = UnwrapReference(resources.Get(key)) as PropertyBag;
            if (entries == null) {
                continue;
            }

            foreach (NodeValue item in entries.GetValues()) {
                PropertyBag child = UnwrapReference(item) as PropertyBag;
                if (child != null) {
                    count += CountResourceColorRefs(child, UnwrapReference(child.Get(StringLookup.sfz(-1029361722))) as PropertyBag, processor, visited, depth + 1);
                }
            }
        }

        return count;
    }

    /// <summary>
    /// Walks resources to find nested group streams under graphics-state entries, converting each
    /// stream's content, resources and group attribute once through the shared visited set. The
    /// separate walked set lets the walk go on through resources that conversion already marked.
    /// </summary>
    private static int CountNestedColorRefs(PropertyBag resources, HashSet<NodeValue> visited, Dictionary<PropertyBag, Dictionary<string, NodeValue>> colorantCache, SampleProcessor processor, HashSet<NodeValue> walked, int depth) {
        if (resources == null || depth > 16 || !walked.Add(resources)) {
            return 0;
        }

        int count = 0;
        PropertyBag states = UnwrapReference(resources.Get(StringLookup.sfz(-1029361988))) as PropertyBag;
        if (states != null) {
            foreach (NodeValue item in states.GetValues()) {
                PdfStreamObject group = UnwrapReference((UnwrapReference((UnwrapReference(item) as PropertyBag)?.Get(StringLookup.sfz(-1029317532))) as PropertyBag)?.Get(StringLookup.sfz(-1029438450))) as PdfStreamObject;
                if (group == null) {
                    continue;
                }

                PropertyBag groupResources = UnwrapReference(group.Get(StringLookup.sfz(-1029361722))) as PropertyBag;
                if (visited.Add(group)) {
                    count += ConvertEmbeddedStream(group, groupResources, colorantCache, processor);
                    count += CountNodeColorRefs(groupResources, visited, colorantCache, depth + 1, processor);
                    PropertyBag groupAttributes = UnwrapReference(group.Get(StringLookup.sfz(-1029361820))) as PropertyBag;
                    if (groupAttributes != null && processor.Process(groupAttributes.Get(StringLookup.sfz(-1029361883)))) {
                        groupAttributes[StringLookup.sfz(-1029361883)] = new NormalizedString(StringLookup.sfz(-1029361777));
                        groupAttributes.Update();
                    }
                }

                count += CountNestedColorRefs(groupResources, visited, colorantCache, processor, walked, depth + 1);
            }
        }

        string[] keys = new string[] { StringLookup.sfz(-1029361745), StringLookup.sfz(-1029361674) };
        foreach (string key in keys) {
            PropertyBag entries = UnwrapReference(resources.Get(key)) as PropertyBag;
            if (entries == null) {
                continue;
            }

            foreach (NodeValue item in entries.GetValues()) {
                PropertyBag child = UnwrapReference(item) as PropertyBag;
                if (child != null) {
                    count += CountNestedColorRefs(UnwrapReference(child.Get(StringLookup.sfz(-1029361722))) as PropertyBag, visited, colorantCache, processor, walked, depth + 1);
                }
            }
        }

        return count;
    }

    /// <summary>
    /// Converts the appearance streams of each annotation under three keys. Each entry is either
    /// one stream or a bag of per-state streams, and each stream is handled once with depth
    /// starting at 1.
    /// </summary>
    private static int CountColorResourceRefs(PropertyBag page, HashSet<NodeValue> visited, Dictionary<PropertyBag, Dictionary<string, NodeValue>> colorantCache, SampleProcessor processor) {
        ValueList annotations = UnwrapReference(page.Get(StringLookup.sfz(-1029363602))) as ValueList;
        if (annotations == null) {
            return 0;
        }

        int count = 0;
        foreach (NodeValue item in annotations.GetItems()) {
            PropertyBag annotation = UnwrapReference(item) as PropertyBag;
            PropertyBag appearance = annotation != null ? UnwrapReference(annotation.Get(StringLookup.sfz(-1029351523))) as PropertyBag : null;
            if (appearance == null) {
                continue;
            }

            string[] keys = new string[] { StringLookup.sfz(-1029436983), StringLookup.sfz(-1029426505), StringLookup.sfz(-1029432553) };
            foreach (string key in keys) {
                NodeValue entry = UnwrapReference(appearance.Get(key));
                List<PdfStreamObject> streams = new List<PdfStreamObject>();
                PdfStreamObject single = entry as PdfStreamObject;
                if (single != null) {
                    streams.Add(single);
                }
                else {
                    PropertyBag states = entry as PropertyBag;
                    if (states != null) {
                        foreach (NodeValue state in states.GetValues()) {
                            PdfStreamObject stream = UnwrapReference(state) as PdfStreamObject;
                            if (stream != null) {
                                streams.Add(stream);
                            }
                        }
                    }
                }

                foreach (PdfStreamObject stream in streams) {
                    if (visited.Add(stream)) {
                        PropertyBag resources = UnwrapReference(stream.Get(StringLookup.sfz(-1029361722))) as PropertyBag;
                        count += ConvertEmbeddedStream(stream, resources, colorantCache, processor);
                        count += CountNodeColorRefs(resources, visited, colorantCache, 1, processor);
                    }
                }
            }
        }

        return count;
    }

    /// <summary>
    /// Returns the page's content stream when it is a single stream or a one-element array,
    /// otherwise null; callers then convert nothing for that page.
    /// </summary>
    private static PdfStreamObject GetColorProfileStream(PropertyBag page) {
        NodeValue contents = UnwrapReference(page.Get(StringLookup.sfz(-1029361730)));
        PdfStreamObject stream = contents as PdfStreamObject;
        if (stream != null) {
            return stream;
        }

        ValueList parts = contents as ValueList;
        if (parts == null || parts.Count() != 1) {
            return null;
        }

        return UnwrapReference(parts[0]) as PdfStreamObject;
    }

    /// <summary>
    /// Resolves one level of ItemWrapper through GetValue(); any other value is returned as it is.
    /// </summary>
    internal static NodeValue UnwrapReference(NodeValue value) {
        ItemWrapper wrapper = value as ItemWrapper;
        if (!ReferenceEquals(wrapper, null)) {
            return wrapper.GetValue();
        }

        return value;
    }

    /// <summary>
    /// PDF whitespace bytes: NUL, tab, LF, FF, CR and space.
    /// </summary>
    private static bool IsPdfWhitespace(byte value) {
        return value == 0 || value == 9 || value == 10 || value == 12 || value == 13 || value == 32;
    }

    /// <summary>
    /// PDF delimiters: ( ) &lt; &gt; [ ] { } / and %.
    /// </summary>
    private static bool IsPdfDelimiter(byte value) {
        switch (value) {
        case 40:
        case 41:
        case 60:
        case 62:
        case 91:
        case 93:
        case 123:
        case 125:
        case 47:
        case 37:
            return true;
        default:
            return false;
        }
    }

    /// <summary>
    /// Returns the position just after the closing '&gt;', or length when the string is
    /// unterminated.
    /// </summary>
    private static int SkipHexStringEnd(byte[] content, int position, int length) {
        position++;
        while (position < length && content[position] != 62) {
            position++;
        }

        if (position >= length) {
            return length;
        }

        return position + 1;
    }

    /// <summary>
    /// Tracks nested parentheses and skips the byte after a backslash, returning the position after
    /// the matching ')'. An unbalanced string runs to length.
    /// </summary>
    private static int SkipLiteralString(byte[] content, int position, int length) {
        int depth = 0;
        while (position < length) {
            byte current = content[position];
            if (current == 92) {
                position += 2;
                continue;
            }

            if (current == 40) {
                depth++;
            }
            else if (current == 41) {
                depth--;
                if (depth == 0) {
                    return position + 1;
                }
            }

            position++;
        }

        return length;
    }

    private static int ReadNameToken(byte[] content, int position, int length) {
        position++;
        while (position < length && !IsPdfWhitespace(content[position]) && !IsPdfDelimiter(content[position])) {
            position++;
        }

        return position;
    }

    /// <summary>
    /// Finds the first "EI" followed by whitespace, a delimiter or the end of the data, and returns
    /// the position after it. Without one, the rest of the content is skipped.
    /// </summary>
    private static int FindInlineImageData(byte[] content, int position, int length) {
        for (int i = position; i + 1 < length; i++) {
            if (content[i] == 69 && content[i + 1] == 73 && (i + 2 >= length || IsPdfWhitespace(content[i + 2]) || IsPdfDelimiter(content[i + 2]))) {
                return i + 2;
            }
        }

        return length;
    }

    /// <summary>
    /// One byte becomes one char, so arbitrary bytes survive a round trip through StringToBytes.
    /// </summary>
    private static string BytesToString(byte[] content, int start, int end) {
        StringBuilder builder = new StringBuilder(end - start);
        for (int i = start; i < end && i < content.Length; i++) {
            builder.Append((char)content[i]);
        }

        return builder.ToString();
    }

    private static byte[] StringToBytes(string text) {
        byte[] bytes = new byte[text.Length];
        for (int i = 0; i < text.Length; i++) {
            bytes[i] = (byte)text[i];
        }

        return bytes;
    }

    /// <summary>
    /// Reads exactly three numbers from the function dictionary, using fallback for a missing array
    /// or a non-numeric entry.
    /// </summary>
    private static double[] ReadComponentRange(string key, double fallback, ref LookupContext context) {
        double[] values = new double[] { fallback, fallback, fallback };
        ValueList array = UnwrapReference(context.FunctionDictionary.Get(key)) as ValueList;
        if (array != null && array.Count() == 3) {
            for (int i = 0; i < 3; i++) {
                NumericValue number = UnwrapReference(array[i]) as NumericValue;
                values[i] = number != null ? number.ToSingle() : fallback;
            }
        }

        return values;
    }

    /// <summary>
    /// Turns four converted bytes into 0–1 values rounded to four places; for example, 128 becomes
    /// 0.502.
    /// </summary>
    private static ValueList ReadSampleVector(int offset, ref LookupContext context) {
        ValueList result = new ValueList();
        for (int i = 0; i < 4; i++) {
            result.Add(new NumericValue((float)Math.Round(context.ConvertedSamples[offset + i] / 255d, 4)));
        }

        return result;
    }

    /// <summary>
    /// Compares by object identity, so distinct but equal-looking PDF objects are tracked
    /// separately and Equals overrides are ignored.
    /// </summary>
    private sealed class ReferenceEqualityComparer : IEqualityComparer<NodeValue> {
        public bool Equals(NodeValue x, NodeValue y) {
            return x == y;
        }

        public int GetHashCode(NodeValue value) {
            return RuntimeHelpers.GetHashCode(value);
        }
    }

    [StructLayout(LayoutKind.Auto)]
    private struct LookupContext {
        public PropertyBag FunctionDictionary;
        public byte[] ConvertedSamples;
    }

    /// <summary>
    /// Colour families as ClassifyColorSpace reports them; Other covers anything it does not
    /// recognise.
    /// </summary>
    internal enum ColorSpaceKind
    {
        Other = 0,
        Rgb = 1,
        Gray = 2,
        Cmyk = 3,
        Lab = 4
    }
}
