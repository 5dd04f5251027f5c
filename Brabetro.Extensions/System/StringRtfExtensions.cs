using global::System;
using global::System.Globalization;
using global::System.Text;

namespace Brabetro.Extensions.System
{
    public static partial class StringExtensions
    {
        // Destinations whose text is not part of the document's content.
        private static readonly string[] IgnoredRtfDestinations =
        {
            "fonttbl", "colortbl", "stylesheet", "info", "pict", "header", "footer", "listtable",
            "listoverridetable", "rsidtbl", "generator", "xmlnstbl", "themedata", "colorschememapping",
            "latentstyles", "datastore", "mmathPr"
        };

        /// <summary>
        /// Turns RTF text into plain text (paragraphs become new lines). Text that is not RTF is returned unchanged.
        /// </summary>
        public static string UnencodeRtf(this string text)
        {
            if (text == null || !text.TrimStart().StartsWith(@"{\rtf", StringComparison.Ordinal))
            {
                return text;
            }

            var result = new StringBuilder();
            var skipDepth = new global::System.Collections.Generic.Stack<bool>();
            var skipping = false;
            var unicodeSkip = 0;
            var ansiBytes = new global::System.Collections.Generic.List<byte>();
            var encoding = Encoding.GetEncoding(1252);

            Action flushAnsi = () =>
            {
                if (ansiBytes.Count > 0)
                {
                    if (!skipping) result.Append(encoding.GetString(ansiBytes.ToArray()));
                    ansiBytes.Clear();
                }
            };

            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                if (c != '\\') flushAnsi();

                if (c == '{')
                {
                    skipDepth.Push(skipping);
                    continue;
                }

                if (c == '}')
                {
                    skipping = skipDepth.Count > 0 && skipDepth.Pop();
                    continue;
                }

                if (c == '\r' || c == '\n')
                {
                    continue;
                }

                if (c != '\\')
                {
                    if (unicodeSkip > 0) { unicodeSkip--; continue; }
                    if (!skipping) result.Append(c);
                    continue;
                }

                if (i + 1 >= text.Length) break;
                var next = text[i + 1];

                if (next == '\\' || next == '{' || next == '}')
                {
                    flushAnsi();
                    if (!skipping) result.Append(next);
                    i++;
                    continue;
                }

                if (next == '\'' && i + 3 < text.Length)
                {
                    if (unicodeSkip > 0) unicodeSkip--;
                    else ansiBytes.Add(byte.Parse(text.Substring(i + 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                    i += 3;
                    continue;
                }

                flushAnsi();

                if (next == '*')
                {
                    skipping = true;
                    i++;
                    continue;
                }

                if (next == '~') { if (!skipping) result.Append('\u00A0'); i++; continue; }
                if (next == '-' || next == '_') { i++; continue; }

                // Control word: letters, an optional signed number, and an optional space delimiter.
                var start = i + 1;
                var end = start;
                while (end < text.Length && char.IsLetter(text[end])) end++;
                var word = text.Substring(start, end - start);
                var numberStart = end;
                if (end < text.Length && text[end] == '-') end++;
                while (end < text.Length && char.IsDigit(text[end])) end++;
                var number = end > numberStart ? text.Substring(numberStart, end - numberStart) : null;
                if (end < text.Length && text[end] == ' ') end++;
                i = end - 1;

                if (Array.IndexOf(IgnoredRtfDestinations, word) >= 0)
                {
                    skipping = true;
                    continue;
                }

                if (skipping) continue;

                switch (word)
                {
                    case "par":
                    case "line":
                        result.Append(Environment.NewLine);
                        break;
                    case "tab":
                        result.Append('\t');
                        break;
                    case "u":
                        if (number != null)
                        {
                            var code = int.Parse(number, CultureInfo.InvariantCulture);
                            result.Append((char)(code < 0 ? code + 65536 : code));
                            unicodeSkip = 1;
                        }
                        break;
                }
            }

            flushAnsi();
            return result.ToString().TrimEnd('\r', '\n');
        }
    }
}
