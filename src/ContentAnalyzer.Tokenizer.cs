/*
 * Splits content-stream text into bare words and names and skips everything else. Skipped parts
 * are comments from '%' to the line end, parenthesized and hex strings, the delimiters '<<', '>>',
 * '[', ']', '{' and '}', whitespace, and NUL. Each token gets agta set only when it starts neither
 * with '/' nor with a digit, sign or dot.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Net.Http;
using System.IO.Compression;
using System.Security.Cryptography;
using SelectPdf.Universal;
using System.Security.Cryptography.X509Certificates;

internal static partial class ContentAnalyzer
    {
        private static IEnumerable<CssToken> Tokenize(string t)
        {
            for (int i = 0; i < t.Length;)
            {
                char c = t[i];
                if (c == '%')
                {
                    while (++i < t.Length && t[i] != '\n' && t[i] != '\r') { }
                    continue;
                }
                if (c == '(')
                {
                    i = SkipLiteralString(t, i);
                    continue;
                }
                // A single '<' opens a hex string. '<<', or a '<' as the last character, falls
                // through to the delimiter case instead.
                if (c == '<' && i + 1 < t.Length && t[i + 1] != '<')
                {
                    i = SkipHexString(t, i);
                    continue;
                }
                if (c == '<' || c == '>' || c == '[' || c == ']' || c == '{' || c == '}')
                {
                    // Doubled angle brackets are consumed as one two-character step; every other
                    // delimiter advances by one.
                    i += (c == '<' || c == '>') && i + 1 < t.Length && t[i + 1] == c ? 2 : 1;
                    continue;
                }
                if (char.IsWhiteSpace(c) || c == '\0')
                {
                    i++;
                    continue;
                }

                int start = i;
                if (c == '/')
                {
                    i++;
                }
                // A word runs until whitespace or a character from a looked-up stop set. A leading
                // '/' is consumed first so the name is not cut off at once.
                while (i < t.Length && !(char.IsWhiteSpace(t[i]) || StringLookup.sfz(-1029321770).IndexOf(t[i]) >= 0))
                {
                    i++;
                }
                // If the first character is itself a stop character nothing was consumed, and
                // stepping one character avoids an endless loop.
                if (i == start)
                {
                    i++;
                    continue;
                }

                string tok = t.Substring(start, i - start);
                bool nm = tok.Length > 0 && (char.IsDigit(tok[0]) || tok[0] == '-' || tok[0] == '+' || tok[0] == '.');
                yield return new CssToken { Text = tok, IsOperator = c != '/' && !nm };
                // After one specific keyword, the delimited section that follows is skipped rather
                // than tokenized.
                if (tok == StringLookup.sfz(-1029361919))
                {
                    i = SkipDelimited(t, i);
                }
            }
        }
    }
