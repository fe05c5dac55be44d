using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
    /// <summary>
    /// One JSON value: a string, a number, true, false, null, an object or an array. Looking up a
    /// key that is not there gives a missing node, whose Value is null and whose text is "null".
    /// </summary>
    public class JSONNode
    {
        internal enum Kind
        {
            Missing,
            String,
            Number,
            Literal,
            Object,
            Array
        }

        private readonly Kind kind;
        private readonly string text;
        private readonly List<KeyValuePair<string, JSONNode>> members;
        private readonly List<JSONNode> items;

        /// <summary>
        /// text is the string for a string node and the literal as written for a number, true,
        /// false or null; it is unused for the other kinds.
        /// </summary>
        internal JSONNode(Kind kind, string text)
        {
            this.kind = kind;
            this.text = text;
            if (kind == Kind.Object)
            {
                members = new List<KeyValuePair<string, JSONNode>>();
            }
            else if (kind == Kind.Array)
            {
                items = new List<JSONNode>();
            }
        }

        /// <summary>
        /// The string of a string node, the literal text of a number, true or false, null for the
        /// null literal and for a missing node, and "" for an object or array.
        /// </summary>
        public string Value
        {
            get
            {
                switch (kind)
                {
                    case Kind.Object:
                    case Kind.Array:
                        return "";
                    case Kind.Missing:
                        return null;
                    case Kind.Literal:
                        return text == "null" ? null : text;
                    default:
                        return text;
                }
            }
        }

        /// <summary>
        /// Get returns the member with this key, or a missing node. Set replaces an existing
        /// member where it stands or adds a new one at the end; setting a null node stores null.
        /// Only an object can be set.
        /// </summary>
        public JSONNode this[string key]
        {
            get
            {
                int index = IndexOf(key);
                return index >= 0 ? members[index].Value : new JSONNode(Kind.Missing, null);
            }
            set
            {
                if (kind != Kind.Object)
                {
                    throw new InvalidOperationException("JSON: only an object has keys.");
                }
                KeyValuePair<string, JSONNode> member = new KeyValuePair<string, JSONNode>(key, value ?? new JSONNode(Kind.Literal, "null"));
                int index = IndexOf(key);
                if (index >= 0)
                {
                    members[index] = member;
                }
                else
                {
                    members.Add(member);
                }
            }
        }

        /// <summary>
        /// Makes a string node; a null string gives the null literal.
        /// </summary>
        public static implicit operator JSONNode(string s)
        {
            return s == null ? new JSONNode(Kind.Literal, "null") : new JSONNode(Kind.String, s);
        }

        /// <summary>
        /// Appends an element to an array node.
        /// </summary>
        internal void Add(JSONNode item)
        {
            items.Add(item);
        }

        /// <summary>
        /// Compact JSON text, members in the order they were added.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            Write(sb);
            return sb.ToString();
        }

        private int IndexOf(string key)
        {
            if (members != null && key != null)
            {
                for (int i = 0; i < members.Count; i++)
                {
                    if (members[i].Key == key)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        private void Write(StringBuilder sb)
        {
            switch (kind)
            {
                case Kind.String:
                    WriteString(sb, text);
                    break;
                case Kind.Number:
                case Kind.Literal:
                    sb.Append(text);
                    break;
                case Kind.Missing:
                    sb.Append("null");
                    break;
                case Kind.Object:
                    sb.Append('{');
                    for (int i = 0; i < members.Count; i++)
                    {
                        if (i > 0)
                        {
                            sb.Append(',');
                        }
                        WriteString(sb, members[i].Key);
                        sb.Append(':');
                        members[i].Value.Write(sb);
                    }
                    sb.Append('}');
                    break;
                case Kind.Array:
                    sb.Append('[');
                    for (int i = 0; i < items.Count; i++)
                    {
                        if (i > 0)
                        {
                            sb.Append(',');
                        }
                        items[i].Write(sb);
                    }
                    sb.Append(']');
                    break;
            }
        }

        private static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ')
                        {
                            sb.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            sb.Append('"');
        }
    }
}
