// Stand-in for the MiniJSON asset's MiniJSON.Json: objects as Dictionary<string,object>, arrays as List<object>, integers as long.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (json == null) return null;
            var i = 0;
            try { return Value(json, ref i); } catch (System.Exception) { return null; }
        }

        static void Skip(string s, ref int i) { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; }

        static object Value(string s, ref int i)
        {
            Skip(s, ref i);
            var c = s[i];
            if (c == '{')
            {
                var d = new Dictionary<string, object>(); i++;
                for (Skip(s, ref i); s[i] != '}'; Skip(s, ref i))
                {
                    var k = (string)Value(s, ref i); Skip(s, ref i); i++;
                    d[k] = Value(s, ref i); Skip(s, ref i);
                    if (s[i] == ',') i++;
                }
                i++; return d;
            }
            if (c == '[')
            {
                var l = new List<object>(); i++;
                for (Skip(s, ref i); s[i] != ']'; Skip(s, ref i)) { l.Add(Value(s, ref i)); Skip(s, ref i); if (s[i] == ',') i++; }
                i++; return l;
            }
            if (c == '"')
            {
                var b = new StringBuilder(); i++;
                for (; s[i] != '"'; i++)
                {
                    if (s[i] != '\\') { b.Append(s[i]); continue; }
                    var e = s[++i];
                    if (e == 'u') { b.Append((char)int.Parse(s.Substring(i + 1, 4), NumberStyles.HexNumber)); i += 4; }
                    else b.Append(e == 'n' ? '\n' : e == 't' ? '\t' : e == 'r' ? '\r' : e == 'b' ? '\b' : e == 'f' ? '\f' : e);
                }
                i++; return b.ToString();
            }
            var start = i;
            while (i < s.Length && ",}] \t\r\n".IndexOf(s[i]) < 0) i++;
            var w = s.Substring(start, i - start);
            if (w == "true") return true;
            if (w == "false") return false;
            if (w == "null") return null;
            // Here 1e5 parses as double 100000; MiniJSON tries long only when there is no dot,
            // giving 0.
            if (long.TryParse(w, NumberStyles.Integer, CultureInfo.InvariantCulture, out var n)) return n;
            return double.Parse(w, CultureInfo.InvariantCulture);
        }

        public static string Serialize(object obj)
        {
            var b = new StringBuilder(); Write(b, obj); return b.ToString();
        }

        static void Write(StringBuilder b, object o)
        {
            switch (o)
            {
                case null: b.Append("null"); break;
                case string s:
                    b.Append('"');
                    foreach (var c in s)
                        b.Append(c == '"' ? "\\\"" : c == '\\' ? "\\\\" : c == '\n' ? "\\n" : c == '\r' ? "\\r" : c == '\t' ? "\\t" : c < ' ' ? "\\u" + ((int)c).ToString("x4") : c.ToString());
                    b.Append('"'); break;
                case bool v: b.Append(v ? "true" : "false"); break;
                case IDictionary d:
                    b.Append('{'); var first = true;
                    foreach (DictionaryEntry e in d) { if (!first) b.Append(','); first = false; Write(b, e.Key.ToString()); b.Append(':'); Write(b, e.Value); }
                    b.Append('}'); break;
                case IList l:
                    b.Append('['); for (var k = 0; k < l.Count; k++) { if (k > 0) b.Append(','); Write(b, l[k]); }
                    b.Append(']'); break;
                case char ch: Write(b, ch.ToString()); break;
                // A float widens to double first, so 0.1f writes as 0.10000000149011612, where
                // MiniJSON writes 0.1.
                case float or double or decimal: b.Append(System.Convert.ToDouble(o).ToString("R", CultureInfo.InvariantCulture)); break;
                case System.IConvertible cv when o.GetType().IsPrimitive || o is System.Enum: b.Append(System.Convert.ToInt64(cv)); break;
                default: Write(b, o.ToString()); break;
            }
        }
    }
}
