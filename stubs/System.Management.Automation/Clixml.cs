// Stand-in for Windows PowerShell's hosting API, which runs scripts through PowerShell 7 (pwsh):
// reads the CLIXML that `pwsh -OutputFormat xml` writes. Each stream (stdout, stderr) holds a line
// "#< CLIXML" and then one <Objs> document whose children carry the stream in their S attribute
// ("Output" on stdout; "Error", "verbose", "warning", "information" on stderr). Plain values come
// back as .NET values, other objects as their ToString text.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace System.Management.Automation {

    internal static class Clixml {

        /// <summary>One record of a stream: its stream name and its value or error record.</summary>
        internal sealed class Item {
            public string Stream;
            public XElement Element;
            public Dictionary<string, string> TypeNames;
            public Dictionary<string, XElement> Objects;
        }

        /// <summary>
        /// The records of every &lt;Objs&gt; document in <paramref name="text"/>, in order. Text outside
        /// the documents (a "#&lt; CLIXML" line, raw console writes) is handed to <paramref name="other"/>.
        /// </summary>
        internal static List<Item> Read(string text, Action<string> other) {
            var items = new List<Item> ();
            int pos = 0;
            while (pos < text.Length) {
                int start = text.IndexOf ("<Objs", pos, StringComparison.Ordinal);
                int end = start < 0 ? -1 : text.IndexOf ("</Objs>", start, StringComparison.Ordinal);
                if (end < 0) {
                    other (text.Substring (pos));
                    break;
                }
                end += "</Objs>".Length;
                other (text.Substring (pos, start - pos));
                try {
                    var doc = XElement.Parse (text.Substring (start, end - start));
                    var typeNames = new Dictionary<string, string> ();
                    foreach (var tn in doc.Descendants ().Where (e => e.Name.LocalName == "TN")) {
                        typeNames[(string) tn.Attribute ("RefId") ?? ""] = (string) tn.Elements ().FirstOrDefault ();
                    }
                    var objects = new Dictionary<string, XElement> ();
                    foreach (var obj in doc.Descendants ().Where (e => e.Name.LocalName == "Obj" && e.Attribute ("RefId") != null)) {
                        objects[(string) obj.Attribute ("RefId")] = obj;
                    }
                    foreach (var e in doc.Elements ()) {
                        items.Add (new Item { Stream = (string) e.Attribute ("S") ?? "", Element = e, TypeNames = typeNames, Objects = objects });
                    }
                }
                catch (XmlException) {
                    other (text.Substring (start, end - start));
                }
                pos = end;
            }
            return items;
        }

        /// <summary>The .NET value of a plain CLIXML value, or the ToString text of an object.</summary>
        internal static object Value(Item item, XElement e) {
            string t = e.Value;
            switch (e.Name.LocalName) {
                case "Nil": return null;
                case "S": return Decode (t);
                case "C": return (char) int.Parse (t);
                case "B": return XmlConvert.ToBoolean (t);
                case "By": return XmlConvert.ToByte (t);
                case "SB": return XmlConvert.ToSByte (t);
                case "I16": return XmlConvert.ToInt16 (t);
                case "U16": return XmlConvert.ToUInt16 (t);
                case "I32": return XmlConvert.ToInt32 (t);
                case "U32": return XmlConvert.ToUInt32 (t);
                case "I64": return XmlConvert.ToInt64 (t);
                case "U64": return XmlConvert.ToUInt64 (t);
                case "Sg": return XmlConvert.ToSingle (t);
                case "Db": return XmlConvert.ToDouble (t);
                case "D": return XmlConvert.ToDecimal (t);
                case "DT": return XmlConvert.ToDateTime (t, XmlDateTimeSerializationMode.RoundtripKind);
                case "TS": return XmlConvert.ToTimeSpan (t);
                case "G": return new Guid (t);
                case "Version": return new Version (t);
                case "BA": return Convert.FromBase64String (t);
                case "Ref": return item.Objects.TryGetValue ((string) e.Attribute ("RefId") ?? "", out var target) ? Value (item, target) : null;
                case "Obj": return ObjectText (item, e);
                default: return Decode (t); // URI, XD, SBK, ...: their text
            }
        }

        private static object ObjectText(Item item, XElement obj) {
            var toString = Child (obj, "ToString");
            if (toString != null) {
                return Decode (toString.Value);
            }
            // An object wrapping one plain value (for example Get-Date's DateTime): that value.
            var plain = obj.Elements ().FirstOrDefault (c => c.Attribute ("N") == null && !IsStructure (c.Name.LocalName));
            if (plain != null) {
                return Value (item, plain);
            }
            var typeName = TypeName (item, obj);
            if (typeName == "System.Management.Automation.PSCustomObject") {
                var props = new[] { "MS", "Props" }.Select (n => Child (obj, n)).Where (p => p != null).SelectMany (p => p.Elements ());
                return "@{" + string.Join ("; ", props.Select (p => $"{(string) p.Attribute ("N")}={Value (item, p)}")) + "}";
            }
            return typeName ?? "";
        }

        private static bool IsStructure(string name) =>
            name == "TN" || name == "TNRef" || name == "MS" || name == "Props" || name == "LST" || name == "IE" ||
            name == "DCT" || name == "QUE" || name == "STK";

        private static string TypeName(Item item, XElement obj) {
            var tn = Child (obj, "TN") ?? Child (obj, "TNRef");
            return tn != null && item.TypeNames.TryGetValue ((string) tn.Attribute ("RefId") ?? "", out var name) ? name : null;
        }

        /// <summary>The error record of an &lt;Obj S="Error"&gt;: message, details and script stack trace.</summary>
        internal static ErrorRecord Error(Item item) {
            var e = item.Element;
            if (e.Name.LocalName != "Obj") {
                return new ErrorRecord (new Exception (Value (item, e)?.ToString () ?? ""), null, null);
            }
            var ms = Child (e, "MS");
            string Member(string name) => ms?.Elements ().Where (m => (string) m.Attribute ("N") == name && m.Name.LocalName == "S")
                                              .Select (m => Decode (m.Value)).FirstOrDefault ();
            var exception = ms?.Elements ().FirstOrDefault (m => (string) m.Attribute ("N") == "Exception" && m.Name.LocalName == "Obj");
            string message = exception?.Element (exception.Name.Namespace + "Props")?.Elements ()
                                       .Where (p => (string) p.Attribute ("N") == "Message").Select (p => Decode (p.Value)).FirstOrDefault ()
                             ?? Value (item, e)?.ToString () ?? "";
            string details = Member ("ErrorDetails_Message");
            return new ErrorRecord (new Exception (message), string.IsNullOrEmpty (details) ? null : new ErrorDetails (details),
                                    Member ("ErrorDetails_ScriptStackTrace"));
        }

        private static XElement Child(XElement e, string localName) => e.Elements ().FirstOrDefault (c => c.Name.LocalName == localName);

        // CLIXML writes characters that XML cannot carry (control characters, surrogates, and "_" where
        // it starts such a form) as _xHHHH_.
        private static readonly Regex Escaped = new Regex ("_x([0-9A-Fa-f]{4})_");

        private static string Decode(string s) =>
            Escaped.Replace (s, m => ((char) Convert.ToInt32 (m.Groups[1].Value, 16)).ToString ());
    }
}
