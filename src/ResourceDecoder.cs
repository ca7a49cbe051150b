/*
 * Parses and writes text maps from integer character codes to strings. ParseMap turns the bytes
 * into text with BytesToText, then reads single-code entries and range entries found between start and end
 * markers, taking each entry's fields from SplitFields. SerializeMap sorts the keys and writes
 * them in blocks of at most 100 entries, one byte per character. DecodeContext groups a text, two
 * PdfStreamObject tables, several int-keyed dictionaries, a scale starting at 1000 and options.
 * ReferenceComparer treats NodeValue instances as equal only when they are the same object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using SkiaSharp;

internal static partial class ResourceDecoder {
    private sealed class DecodeContext {
        public string Text;
        public PdfStreamObject PrimaryTable;
        public System.Collections.Generic.Dictionary<int, string> Names = new System.Collections.Generic.Dictionary<int, string>();
        public PdfStreamObject SecondaryTable;
        public System.Collections.Generic.Dictionary<int, string> Values = new System.Collections.Generic.Dictionary<int, string>();
        public System.Collections.Generic.Dictionary<int, byte[]> Blobs;
        public System.Collections.Generic.Dictionary<int, string> Labels = new System.Collections.Generic.Dictionary<int, string>();
        public double Scale = 1000L;
        public PropertyBag Options;
        public System.Collections.Generic.Dictionary<int, string> Extras = new System.Collections.Generic.Dictionary<int, string>();
        private ResourceDecoder.BufferState bufferState;
        private bool isDone;
        public DecodeContext() {
        }
    }
    private sealed class ReferenceComparer : System.Collections.Generic.IEqualityComparer<NodeValue> {
        /// <summary>
        /// Identity comparison ignores any Equals override on NodeValue, so two equal-looking
        /// values remain separate keys.
        /// </summary>
        public bool Equals(NodeValue left, NodeValue right) {
            return ReferenceEquals(left, right);
        }
        public int GetHashCode(NodeValue value) {
            // RuntimeHelpers.GetHashCode returns the identity hash, which stays consistent with
            // the reference equality above even if GetHashCode is overridden.
            return RuntimeHelpers.GetHashCode(value);
        }
    }
    internal static partial class CodeMapParser {
        public static System.Collections.Generic.Dictionary<int, string> ParseMap(byte[] data) {
            System.Collections.Generic.Dictionary<int, string> map = new System.Collections.Generic.Dictionary<int, string>();
            // Null input yields an empty map instead of throwing.
            if (data == null) {
                return map;
            }
            string text = ResourceDecoder.BytesToText(data);
            // Single entries are read first and ranges second, so a code covered by both ends up
            // with the range's string.
            ParseCharEntries(text, map);
            ParseRangeEntries(text, map);
            return map;
        }
        private static void ParseCharEntries(string text, System.Collections.Generic.Dictionary<int, string> map) {
            int start = 0;
            while (true) {
                // Each pass looks for the next opening marker from start, then its closing marker
                // after it. A missing marker of either kind ends the scan and keeps the entries
                // read so far.
                int begin = text.IndexOf(StringLookup.sfz(-1029434678), start, System.StringComparison.Ordinal);
                if (begin < 0) {
                    break;
                }
                int end = text.IndexOf(StringLookup.sfz(-1029434628), begin, System.StringComparison.Ordinal);
                if (end < 0) {
                    break;
                }
                // The body begins 11 characters past the opening marker's index. Each two-field
                // group gives a hex code and a hex-encoded string. A code that fails TryParseHex
                // is skipped, and a repeated code keeps the last string.
                foreach (string[] fields in SplitFields(text.Substring(begin + 11, end - begin - 11), 2)) {
                    int code;
                    if (TryParseHex(fields[0], out code)) {
                        map[code] = DecodeHex(fields[1]);
                    }
                }
                // The next search resumes 9 characters past the closing marker's index, beyond
                // this block.
                start = end + 9;
            }
        }
        private static void ParseRangeEntries(string text, System.Collections.Generic.Dictionary<int, string> map) {
            string target;
            int code, begin, end, first;
            int start = 0;
            while (true) {
                begin = text.IndexOf(StringLookup.sfz(-1029434644), start, System.StringComparison.Ordinal);
                if (begin < 0) {
                    break;
                }
                end = text.IndexOf(StringLookup.sfz(-1029434879), begin, System.StringComparison.Ordinal);
                if (end < 0) {
                    break;
                }
                foreach (string[] fields in SplitFields(text.Substring(begin + 12, end - begin - 12), 3)) {
                    int last;
                    // A range is used only when both ends parse, last is not below first, and it
                    // spans at most 65536 codes, which bounds the loop below.
                    if (TryParseHex(fields[0], out first) && TryParseHex(fields[1], out last) && last >= first && last - first <= 65535) {
                        target = DecodeHex(fields[2]);
                        // An empty target has no last character to advance, so such ranges are
                        // skipped.
                        if (target.Length != 0) {
                            for (code = first; code <= last; code++) {
                                // Only the final character advances with the code. For example,
                                // first 0x20, last 0x22 and target 0041 map 0x20, 0x21 and 0x22 to
                                // A, B and C.
                                char lastChar = (char)(target[target.Length - 1] + (code - first));
                                map[code] = target.Substring(0, target.Length - 1) + lastChar.ToString();
                            }
                        }
                    }
                }
                start = end + 10;
            }
        }
        private static bool TryParseHex(string text, out int value) {
            value = 0;
            // Up to eight hex digits fit an int, and NumberStyles.HexNumber reads FFFFFFFF as -1.
            // Longer strings are rejected without parsing.
            if (string.IsNullOrEmpty(text) || text.Length > 8) {
                return false;
            }
            return int.TryParse(text, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out value);
        }
        private static string DecodeHex(string text) {
            if (string.IsNullOrEmpty(text)) {
                return string.Empty;
            }
            System.Text.StringBuilder builder = new System.Text.StringBuilder(text.Length / 4);
            // Reads four hex digits per character, so 00410042 gives AB. One to three trailing
            // digits are ignored, and the first invalid group ends decoding with what has been
            // built so far.
            for (int index = 0; index + 3 < text.Length; index += 4) {
                int code;
                if (!int.TryParse(text.Substring(index, 4), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out code)) {
                    return builder.ToString();
                }
                builder.Append((char)code);
                continue;
            }
            return builder.ToString();
        }
        public static byte[] SerializeMap(System.Collections.Generic.Dictionary<int, string> map) {
            System.Text.StringBuilder builder;
            int start;
            // Copying and sorting the keys writes the codes in ascending order, whatever the
            // dictionary's enumeration order.
            System.Collections.Generic.List<int> keys = new System.Collections.Generic.List<int>(map.Keys);
            keys.Sort();
            builder = new System.Text.StringBuilder(StringLookup.sfz(-1029305418));
            builder.Append(StringLookup.sfz(-1029305350));
            builder.Append(StringLookup.sfz(-1029305558));
            builder.Append(StringLookup.sfz(-1029305499));
            int i, number, k;
            string text;
            byte[] bytes;
            // Each block holds up to 100 entries and is preceded by its count, so 250 keys give
            // blocks of 100, 100 and 50. An empty map writes only the header and the trailer.
            for (start = 0; start < keys.Count; start += 100) {
                int count = System.Math.Min(100, keys.Count - start);
                builder.Append(count).Append(StringLookup.sfz(-1029305696));
                for (i = start; i < start + count; i++) {
                    // An entry is the key, then each character code of its string, all formatted
                    // with the same format string, between the entry's opening bracket and closing
                    // text.
                    System.Text.StringBuilder line = builder.Append('<');
                    number = keys[i];
                    line.Append(number.ToString(StringLookup.sfz(-1029305644), System.Globalization.CultureInfo.InvariantCulture)).Append(StringLookup.sfz(-1029305633));
                    string value = map[keys[i]];
                    number = 0;
                    for (; number < value.Length; number++) {
                        char ch = value[number];
                        System.Text.StringBuilder target = builder;
                        int charCode = ch;
                        target.Append(charCode.ToString(StringLookup.sfz(-1029305644), System.Globalization.CultureInfo.InvariantCulture));
                    }
                    builder.Append(StringLookup.sfz(-1029305655));
                }
                builder.Append(StringLookup.sfz(-1029305616));
            }
            builder.Append(StringLookup.sfz(-1029305629));
            text = builder.ToString();
            bytes = new byte[text.Length];
            // Each character is narrowed to its low byte, so the bytes match the text only while
            // every character is below 256.
            for (k = 0; k < text.Length; k++) {
                bytes[k] = (byte)text[k];
            }
            return bytes;
        }
    }
    private sealed class BufferState {
        private uint[] words;
        private byte[] buffer;
        private int position;
    }
    /// <summary>
    /// The bytes of a character map as text, one character per byte.
    /// </summary>
    internal static string BytesToText(byte[] data) {
        char[] chars = new char[data.Length];
        for (int i = 0; i < data.Length; i++) {
            chars[i] = (char)data[i];
        }
        return new string(chars);
    }
    /// <summary>
    /// The entries of a block, count fields each: every field is the hex digits between '<' and
    /// '>' (whitespace dropped), or the whole text of a '[...]' array. A last incomplete entry is
    /// dropped.
    /// </summary>
    private static System.Collections.Generic.IEnumerable<string[]> SplitFields(string body, int count) {
        System.Collections.Generic.List<string> fields = new System.Collections.Generic.List<string>();
        int pos = 0;
        while (pos < body.Length) {
            char c = body[pos];
            int close;
            if (c == '<') {
                close = body.IndexOf('>', pos + 1);
                if (close < 0) {
                    break;
                }
                StringBuilder digits = new StringBuilder();
                for (int k = pos + 1; k < close; k++) {
                    if (!char.IsWhiteSpace(body[k])) {
                        digits.Append(body[k]);
                    }
                }
                fields.Add(digits.ToString());
            } else if (c == '[') {
                close = body.IndexOf(']', pos + 1);
                if (close < 0) {
                    break;
                }
                fields.Add(body.Substring(pos, close - pos + 1));
            } else {
                pos++;
                continue;
            }
            pos = close + 1;
            if (fields.Count == count) {
                yield return fields.ToArray();
                fields.Clear();
            }
        }
    }
}
