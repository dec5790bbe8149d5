// Stand-in for the O2S PDF4NET library, written from the project's callers: reads the field
// values out of an FDF file (the form data the project stores and imports into its templates).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace O2S.Components.PDF4NET
{
    /// <summary>
    /// Parses FDF bytes by scanning for "n g obj" headers and reading each following value into
    /// nested dictionaries, lists, strings, names, numbers, booleans or references, stored by
    /// object number. ReadFields then takes every object whose dictionary has an FDF entry and
    /// walks its Fields array and any Kids recursively. It joins T titles with dots into full names
    /// and maps each one that has a V to that value's text. References are looked up among the
    /// objects read, and one that is not found gives null.
    /// </summary>
    internal sealed class FdfReader
    {
        private sealed class Name
        {
            internal string Value;
        }

        private sealed class Reference
        {
            internal int Number;
        }

        private readonly byte[] data;
        private int at;
        private readonly Dictionary<int, object> objects = new Dictionary<int, object>();

        private FdfReader(byte[] data)
        {
            this.data = data;
        }

        /// <summary>Full field name to value text, from the FDF's /FDF /Fields (with /Kids).</summary>
        internal static Dictionary<string, string> ReadFields(byte[] fdf)
        {
            FdfReader reader = new FdfReader(fdf);
            reader.ReadObjects();
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (object value in reader.objects.Values)
            {
                Dictionary<string, object> root = value as Dictionary<string, object>;
                object body;
                if (root != null && root.TryGetValue("FDF", out body))
                {
                    List<object> fields = reader.Deref(reader.Deref(body) is Dictionary<string, object> d && d.TryGetValue("Fields", out object f) ? f : null) as List<object>;
                    if (fields != null)
                        reader.Collect(fields, string.Empty, result);
                }
            }
            return result;
        }

        private void Collect(List<object> fields, string prefix, Dictionary<string, string> result)
        {
            foreach (object item in fields)
            {
                Dictionary<string, object> field = Deref(item) as Dictionary<string, object>;
                if (field == null)
                    continue;
                object title;
                string name = prefix;
                if (field.TryGetValue("T", out title) && Deref(title) is string)
                    name = prefix.Length == 0 ? (string)Deref(title) : prefix + "." + (string)Deref(title);
                object kids;
                if (field.TryGetValue("Kids", out kids) && Deref(kids) is List<object>)
                    Collect((List<object>)Deref(kids), name, result);
                object value;
                if (field.TryGetValue("V", out value))
                    result[name] = Text(Deref(value));
            }
        }

        private string Text(object value)
        {
            if (value is string)
                return (string)value;
            if (value is Name)
                return ((Name)value).Value;
            List<object> list = value as List<object>;
            if (list != null)
                return list.Count > 0 ? Text(Deref(list[0])) : string.Empty;
            return value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private object Deref(object value)
        {
            Reference reference = value as Reference;
            object target;
            if (reference != null)
                return objects.TryGetValue(reference.Number, out target) ? target : null;
            return value;
        }

        /// <summary>Reads every "n g obj ... endobj" of the file.</summary>
        private void ReadObjects()
        {
            while (true)
            {
                SkipSpace();
                if (at >= data.Length)
                    return;
                int start = at;
                string word = ReadWord();
                int number;
                if (word.Length > 0 && char.IsDigit(word[0]) && int.TryParse(word, out number))
                {
                    SkipSpace();
                    string generation = ReadWord();
                    SkipSpace();
                    string keyword = ReadWord();
                    if (generation.Length > 0 && char.IsDigit(generation[0]) && keyword == "obj")
                    {
                        objects[number] = ReadValue();
                        continue;
                    }
                }
                if (word.Length == 0)
                    at = start + 1;
            }
        }

        private void SkipSpace()
        {
            while (at < data.Length)
            {
                byte b = data[at];
                if (b == '%')
                {
                    while (at < data.Length && data[at] != '\n' && data[at] != '\r')
                        at++;
                }
                else if (b == ' ' || b == '\t' || b == '\r' || b == '\n' || b == '\f' || b == 0)
                {
                    at++;
                }
                else
                {
                    return;
                }
            }
        }

        private static bool IsDelimiter(byte b)
        {
            return b == '(' || b == ')' || b == '<' || b == '>' || b == '[' || b == ']' || b == '{' || b == '}' || b == '/' || b == '%'
                || b == ' ' || b == '\t' || b == '\r' || b == '\n' || b == '\f' || b == 0;
        }

        private string ReadWord()
        {
            int start = at;
            while (at < data.Length && !IsDelimiter(data[at]))
                at++;
            return Encoding.ASCII.GetString(data, start, at - start);
        }

        private object ReadValue()
        {
            SkipSpace();
            if (at >= data.Length)
                return null;
            byte b = data[at];
            if (b == '<' && at + 1 < data.Length && data[at + 1] == '<')
            {
                at += 2;
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                while (true)
                {
                    SkipSpace();
                    if (at >= data.Length)
                        return dictionary;
                    if (data[at] == '>' && at + 1 < data.Length && data[at + 1] == '>')
                    {
                        at += 2;
                        return dictionary;
                    }
                    Name key = ReadValue() as Name;
                    object value = ReadValue();
                    if (key != null)
                        dictionary[key.Value] = value;
                }
            }
            if (b == '[')
            {
                at++;
                List<object> list = new List<object>();
                while (true)
                {
                    SkipSpace();
                    if (at >= data.Length)
                        return list;
                    if (data[at] == ']')
                    {
                        at++;
                        return list;
                    }
                    list.Add(ReadValue());
                }
            }
            if (b == '(')
                return ReadLiteral();
            if (b == '<')
                return ReadHex();
            if (b == '/')
            {
                at++;
                return new Name { Value = DecodeName(ReadWord()) };
            }
            string word = ReadWord();
            if (word.Length == 0)
            {
                at++;
                return null;
            }
            int number;
            if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                // "n g R" is a reference.
                int save = at;
                SkipSpace();
                string generation = ReadWord();
                SkipSpace();
                if (generation.Length > 0 && char.IsDigit(generation[0]) && at < data.Length && data[at] == 'R'
                    && (at + 1 >= data.Length || IsDelimiter(data[at + 1])))
                {
                    at++;
                    return new Reference { Number = number };
                }
                at = save;
                return number;
            }
            double real;
            if (double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
                return real;
            if (word == "true" || word == "false")
                return word == "true";
            return word == "null" ? null : new Name { Value = word };
        }

        private static string DecodeName(string raw)
        {
            StringBuilder name = new StringBuilder();
            for (int i = 0; i < raw.Length; i++)
            {
                if (raw[i] == '#' && i + 2 < raw.Length)
                {
                    name.Append((char)Convert.ToInt32(raw.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else
                {
                    name.Append(raw[i]);
                }
            }
            return name.ToString();
        }

        private string ReadLiteral()
        {
            List<byte> bytes = new List<byte>();
            int depth = 0;
            at++;
            while (at < data.Length)
            {
                byte b = data[at++];
                if (b == '\\' && at < data.Length)
                {
                    byte e = data[at++];
                    switch ((char)e)
                    {
                        case 'n': bytes.Add((byte)'\n'); break;
                        case 'r': bytes.Add((byte)'\r'); break;
                        case 't': bytes.Add((byte)'\t'); break;
                        case 'b': bytes.Add((byte)'\b'); break;
                        case 'f': bytes.Add((byte)'\f'); break;
                        case '\r':
                            if (at < data.Length && data[at] == '\n')
                                at++;
                            break;
                        case '\n': break;
                        default:
                            if (e >= '0' && e <= '7')
                            {
                                int value = e - '0';
                                for (int i = 0; i < 2 && at < data.Length && data[at] >= '0' && data[at] <= '7'; i++)
                                    value = value * 8 + (data[at++] - '0');
                                bytes.Add((byte)value);
                            }
                            else
                            {
                                bytes.Add(e);
                            }
                            break;
                    }
                }
                else if (b == '(')
                {
                    depth++;
                    bytes.Add(b);
                }
                else if (b == ')')
                {
                    if (depth == 0)
                        break;
                    depth--;
                    bytes.Add(b);
                }
                else
                {
                    bytes.Add(b);
                }
            }
            return DecodeText(bytes.ToArray());
        }

        private string ReadHex()
        {
            at++;
            StringBuilder digits = new StringBuilder();
            while (at < data.Length && data[at] != '>')
            {
                char c = (char)data[at++];
                if (Uri.IsHexDigit(c))
                    digits.Append(c);
            }
            at++;
            if (digits.Length % 2 == 1)
                digits.Append('0');
            byte[] bytes = new byte[digits.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(digits.ToString(i * 2, 2), 16);
            return DecodeText(bytes);
        }

        /// <summary>UTF-16BE with its byte order mark, else single-byte text.</summary>
        private static string DecodeText(byte[] bytes)
        {
            if (bytes.Length >= 2 && bytes[0] == 0xFE && bytes[1] == 0xFF)
                return Encoding.BigEndianUnicode.GetString(bytes, 2, bytes.Length - 2);
            return Encoding.GetEncoding(28591).GetString(bytes);
        }
    }
}
