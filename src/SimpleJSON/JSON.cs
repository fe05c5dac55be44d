/*
 * Parses JSON text by recursive descent, with each helper advancing one shared position index by
 * ref. ParseValue picks an object, array, string, number or literal from the first non-whitespace
 * character, and objects and arrays call back into it for their members. Malformed input throws a
 * FormatException that names the position. Numbers are checked against the grammar but kept as
 * written, while strings are unescaped into plain characters.
 */
using System;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
    /// <summary>
    /// Reads JSON text into JSONNode values.
    /// </summary>
    public static class JSON
    {
        private static readonly string[] Literals = { "true", "false", "null" };

        /// <summary>
        /// Parses one complete JSON value, with optional whitespace around it. Throws
        /// FormatException on malformed text.
        /// </summary>
        public static JSONNode Parse(string text)
        {
            int pos = 0;
            JSONNode node = ParseValue(text, ref pos);
            SkipWhitespace(text, ref pos);
            // Any non-whitespace left over is rejected, so "1 2" fails here instead of returning
            // 1.
            if (pos < text.Length)
            {
                throw Error("unexpected text after the value", pos);
            }
            return node;
        }

        private static JSONNode ParseValue(string s, ref int pos)
        {
            SkipWhitespace(s, ref pos);
            // Covers empty or all-whitespace text, and a value missing after ':' or ',', as in
            // "[1,".
            if (pos >= s.Length)
            {
                throw Error("unexpected end of text", pos);
            }
            char c = s[pos];
            if (c == '{')
            {
                return ParseObject(s, ref pos);
            }
            if (c == '[')
            {
                return ParseArray(s, ref pos);
            }
            if (c == '"')
            {
                return new JSONNode(JSONNode.Kind.String, ParseString(s, ref pos));
            }
            // A leading '+' or '.' does not start a number, so it falls through to the literal
            // check and ends in the unexpected-character error.
            if (c == '-' || (c >= '0' && c <= '9'))
            {
                return new JSONNode(JSONNode.Kind.Number, ParseNumber(s, ref pos));
            }
            foreach (string word in Literals)
            {
                // The comparison reads at most what remains of s, so a truncated "tru" compares
                // unequal instead of reading past the end.
                if (string.CompareOrdinal(s, pos, word, 0, word.Length) == 0)
                {
                    pos += word.Length;
                    return new JSONNode(JSONNode.Kind.Literal, word);
                }
            }
            throw Error("unexpected character '" + c + "'", pos);
        }

        private static JSONNode ParseObject(string s, ref int pos)
        {
            pos++;
            JSONNode node = new JSONNode(JSONNode.Kind.Object, null);
            // An empty object is accepted only as "{}" with optional whitespace; a trailing comma
            // such as {"a":1,} fails because ParseString then finds '}'.
            if (Take(s, ref pos, '}'))
            {
                return node;
            }
            do
            {
                string key = ParseString(s, ref pos);
                if (!Take(s, ref pos, ':'))
                {
                    throw Error("expected ':'", pos);
                }
                // A repeated key goes through the indexer setter, which replaces the earlier value
                // in its original slot: {"a":1,"a":2} keeps one member a holding 2.
                node[key] = ParseValue(s, ref pos);
            }
            while (Take(s, ref pos, ','));
            if (!Take(s, ref pos, '}'))
            {
                throw Error("expected ',' or '}'", pos);
            }
            return node;
        }

        private static JSONNode ParseArray(string s, ref int pos)
        {
            pos++;
            JSONNode node = new JSONNode(JSONNode.Kind.Array, null);
            if (Take(s, ref pos, ']'))
            {
                return node;
            }
            do
            {
                node.Add(ParseValue(s, ref pos));
            }
            while (Take(s, ref pos, ','));
            if (!Take(s, ref pos, ']'))
            {
                throw Error("expected ',' or ']'", pos);
            }
            return node;
        }

        private static string ParseString(string s, ref int pos)
        {
            SkipWhitespace(s, ref pos);
            if (pos >= s.Length || s[pos] != '"')
            {
                throw Error("expected a string", pos);
            }
            pos++;
            StringBuilder sb = new StringBuilder();
            while (true)
            {
                if (pos >= s.Length)
                {
                    throw Error("unterminated string", pos);
                }
                char c = s[pos++];
                if (c == '"')
                {
                    return sb.ToString();
                }
                // Raw characters below U+0020, such as a literal tab or newline, must be escaped;
                // pos - 1 points at the offending character.
                if (c < ' ')
                {
                    throw Error("control character in string", pos - 1);
                }
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                // A backslash at the very end yields '\0', which the default case reports as a bad
                // escape.
                char e = pos < s.Length ? s[pos++] : '\0';
                switch (e)
                {
                    case '"': case '\\': case '/': sb.Append(e); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'u':
                        ushort code;
                        // Exactly four hex digits are read; a surrogate pair arrives as two
                        // separate escapes and forms the pair in the result string.
                        if (pos + 4 > s.Length || !ushort.TryParse(s.Substring(pos, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code))
                        {
                            // pos - 2 points back at the backslash, since pos is already past the
                            // 'u'.
                            throw Error("bad \\u escape", pos - 2);
                        }
                        sb.Append((char)code);
                        pos += 4;
                        break;
                    default:
                        throw Error("bad escape", pos - 2);
                }
            }
        }

        /// <summary>
        /// Checks the number grammar and returns the number exactly as written.
        /// </summary>
        private static string ParseNumber(string s, ref int pos)
        {
            int start = pos;
            if (s[pos] == '-')
            {
                pos++;
            }
            // A leading zero stands alone: in "012" only "0" is taken, and "12" then fails as
            // trailing text or a missing separator.
            if (pos < s.Length && s[pos] == '0')
            {
                pos++;
            }
            else if (SkipDigits(s, ref pos) == 0)
            {
                throw Error("bad number", start);
            }
            if (pos < s.Length && s[pos] == '.')
            {
                pos++;
                // A fraction needs at least one digit, so "1." is rejected while "1.5" passes.
                if (SkipDigits(s, ref pos) == 0)
                {
                    throw Error("bad number", start);
                }
            }
            if (pos < s.Length && (s[pos] == 'e' || s[pos] == 'E'))
            {
                pos++;
                // Example: "-2.5e+10" walks the minus, digit 2, fraction 5, exponent sign and
                // digits 10, returning all eight characters.
                if (pos < s.Length && (s[pos] == '+' || s[pos] == '-'))
                {
                    pos++;
                }
                if (SkipDigits(s, ref pos) == 0)
                {
                    throw Error("bad number", start);
                }
            }
            // This substring becomes the node's text and is written back unchanged, so a form such
            // as "1E5" survives a round trip.
            return s.Substring(start, pos - start);
        }

        private static int SkipDigits(string s, ref int pos)
        {
            int start = pos;
            while (pos < s.Length && s[pos] >= '0' && s[pos] <= '9')
            {
                pos++;
            }
            return pos - start;
        }

        /// <summary>
        /// Skips whitespace, then consumes c if it is next.
        /// </summary>
        private static bool Take(string s, ref int pos, char c)
        {
            SkipWhitespace(s, ref pos);
            if (pos < s.Length && s[pos] == c)
            {
                pos++;
                return true;
            }
            return false;
        }

        private static void SkipWhitespace(string s, ref int pos)
        {
            // Only these four JSON whitespace characters count; other Unicode spaces are
            // unexpected characters.
            while (pos < s.Length && (s[pos] == ' ' || s[pos] == '\t' || s[pos] == '\n' || s[pos] == '\r'))
            {
                pos++;
            }
        }

        private static FormatException Error(string message, int pos)
        {
            // Positions are zero-based character offsets into the parsed text.
            return new FormatException("JSON: " + message + " at position " + pos + ".");
        }
    }
}
