// Stands in for the Android host: Android.Content.Res.Resources over the app's Resource class and Resources/values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.Host;

namespace Android.Content.Res
{
    /// <summary>
    /// Ids are the int fields of the app's Resource class (nested class per type: Resource.String, Resource.Id ...);
    /// values are read from &lt;app dir&gt;/Resources/values*/ *.xml (values-&lt;lang&gt; first for AndroidHost.Locale).
    /// </summary>
    public class Resources : Java.Lang.Object
    {
        private readonly Dictionary<string, Dictionary<string, int>> _ids = new Dictionary<string, Dictionary<string, int>>();
        private readonly Dictionary<int, (string type, string name)> _names = new Dictionary<int, (string, string)>();
        private readonly Dictionary<string, Dictionary<string, string>> _values = new Dictionary<string, Dictionary<string, string>>();
        private readonly string _dir;

        internal Resources(Type resourceType, string appDir)
        {
            _dir = Path.Combine(appDir, "Resources");
            foreach (var nested in resourceType.GetNestedTypes())
            {
                var type = TypeName(nested.Name);
                var ids = _ids[type] = new Dictionary<string, int>();
                foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    var id = (int)field.GetValue(null);
                    ids[field.Name] = id;
                    _names[id] = (type, field.Name);
                }
            }
        }

        private static string TypeName(string nestedClass)
        {
            switch (nestedClass)
            {
                case "Animation": return "anim";
                case "Dimension": return "dimen";
                case "Boolean": return "bool";
                case "Attribute": return "attr";
                default: return nestedClass.ToLowerInvariant();
            }
        }

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message) { }
        }

        /// <summary>The id of a resource by name ("name" with defType, or "type/name"); 0 when there is none.</summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            if (name == null)
            {
                return 0;
            }
            name = name.Substring(name.IndexOf(':') + 1);
            var slash = name.IndexOf('/');
            if (slash >= 0)
            {
                defType = name.Substring(0, slash);
                name = name.Substring(slash + 1);
            }
            // The package before ':' and defPackage are ignored in this stub, so ids from every
            // package share one table; Android matches the name within the given package.
            return defType != null && _ids.TryGetValue(defType, out var ids) && ids.TryGetValue(name, out var id) ? id : 0;
        }

        public string GetResourceEntryName(int resid) => Entry(resid).name;

        private (string type, string name) Entry(int resid)
        {
            if (!_names.TryGetValue(resid, out var entry))
            {
                throw new NotFoundException("Unable to find resource ID #0x" + resid.ToString("x"));
            }
            return entry;
        }

        public string GetString(int id)
        {
            var (type, name) = Entry(id);
            if (type != "string" || !TryValue("string/" + name, out var value))
            {
                throw new NotFoundException("String resource ID #0x" + id.ToString("x") + " (" + type + "/" + name + ") has no value");
            }
            return value;
        }

        /// <summary>The colour as ARGB (ContextCompat.GetColor).</summary>
        internal int GetColorValue(int id)
        {
            var (type, name) = Entry(id);
            if (type != "color" || !TryValue("color/" + name, out var value) || !value.StartsWith("#"))
            {
                throw new NotFoundException("Color resource ID #0x" + id.ToString("x") + " (" + type + "/" + name + ") has no value");
            }
            var hex = value.Substring(1);
            if (hex.Length <= 4)
            {
                hex = string.Concat(hex.Select(c => new string(c, 2)));
            }
            return (int)(uint.Parse(hex.Length == 6 ? "ff" + hex : hex, NumberStyles.HexNumber) );
        }

        internal bool HasDrawable(int id) => _names.TryGetValue(id, out var entry) && (entry.type == "drawable" || entry.type == "mipmap");

        internal string LayoutFile(int id)
        {
            var (type, name) = Entry(id);
            if (type != "layout")
            {
                throw new NotFoundException("Resource ID #0x" + id.ToString("x") + " is not a layout");
            }
            return Path.Combine(_dir, "layout", name + ".xml");
        }

        /// <summary>A value by "type/name", following @type/name references; the locale's folder first.</summary>
        internal bool TryValue(string key, out string value)
        {
            var locale = AndroidHost.Locale;
            for (int depth = 0; depth < 10; depth++)
            {
                // Only the folders values-<Locale> and values are read; Android also chooses among
                // qualified folders such as values-night, values-v21 or region folders and falls
                // back from region to language, which this stub never does.
                if (!(locale != null && Values("values-" + locale).TryGetValue(key, out value)) && !Values("values").TryGetValue(key, out value))
                {
                    return false;
                }
                if (!value.StartsWith("@"))
                {
                    return true;
                }
                key = value.Substring(1);
            }
            value = null;
            return false;
        }

        private Dictionary<string, string> Values(string folder)
        {
            lock (_values)
            {
                if (!_values.TryGetValue(folder, out var values))
                {
                    values = _values[folder] = new Dictionary<string, string>();
                    var dir = Path.Combine(_dir, folder);
                    foreach (var file in Directory.Exists(dir) ? Directory.GetFiles(dir, "*.xml") : new string[0])
                    {
                        foreach (var element in XDocument.Load(file).Root.Elements().Where(e => e.Attribute("name") != null))
                        {
                            var text = element.Name.LocalName == "string" ? Unescape(element.Value) : element.Value.Trim();
                            values[element.Name.LocalName + "/" + (string)element.Attribute("name")] = text;
                        }
                    }
                }
                return values;
            }
        }

        /// <summary>aapt's rules: whitespace outside double quotes collapses, quotes are dropped, backslash escapes.</summary>
        private static string Unescape(string raw)
        {
            var result = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < raw.Length; i++)
            {
                var c = raw[i];
                if (c == '\\' && i + 1 < raw.Length)
                {
                    c = raw[++i];
                    result.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
                }
                else if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (result.Length > 0 && result[result.Length - 1] != ' ')
                    {
                        result.Append(' ');
                    }
                }
                else
                {
                    result.Append(c);
                }
            }
            return result.ToString().Trim(' ');
        }
    }
}
