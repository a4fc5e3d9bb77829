// Stand-in for Android.Content.Res.Resources of Mono.Android: the app's resources. Ids and their names come from
// the app's Resource class (Resource.Designer.cs, found by reflection in the assembly of the Application or
// activity); values from Resources/values/*.xml and layouts from Resources/layout/*.xml beside that assembly.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        static readonly Dictionary<Type, Resources> all = new Dictionary<Type, Resources>();
        readonly Dictionary<int, (string kind, string name)> names = new Dictionary<int, (string, string)>();
        readonly Dictionary<(string kind, string name), int> ids = new Dictionary<(string, string), int>();
        readonly Dictionary<(string kind, string name), XElement> values = new Dictionary<(string, string), XElement>();
        readonly Dictionary<int, XElement> layouts = new Dictionary<int, XElement>();

        public string Folder { get; }
        public Assembly Assembly { get; }
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        /// <summary>The resources of the app a context belongs to (its own assembly, else the Application's or
        /// the running activity's).</summary>
        public static Resources For(Context context)
        {
            lock (all)
            {
                var t = context?.GetType() ?? typeof(Resources);
                if (all.TryGetValue(t, out var r)) return r;
                var asm = new[] { t, App.Application.Context?.GetType(), App.ActivityThread.Top?.GetType() }
                    .Where(x => x != null).Select(x => x.Assembly).FirstOrDefault(a => DesignerOf(a) != null)
                    ?? AppDomain.CurrentDomain.GetAssemblies().First(a => DesignerOf(a) != null);
                return all[t] = all.Values.FirstOrDefault(x => x.Assembly == asm) ?? new Resources(asm);
            }
        }

        static Type DesignerOf(Assembly a)
        {
            if (a == typeof(Resources).Assembly || a.IsDynamic) return null;
            try { return a.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null); }
            catch (ReflectionTypeLoadException) { return null; }
        }

        Resources(Assembly asm)
        {
            Assembly = asm;
            Folder = Path.Combine(Path.GetDirectoryName(asm.Location), "Resources");
            foreach (var designer in new[] { DesignerOf(asm), typeof(Android.Resource) })
                foreach (var kind in designer.GetNestedTypes())
                    foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    {
                        int id = (int)f.GetValue(null);
                        // The framework's own, as android:button1.
                        string name = designer == typeof(Android.Resource) ? "android:" + char.ToLowerInvariant(f.Name[0]) + f.Name.Substring(1) : f.Name;
                        names[id] = (kind.Name, name);
                        ids[(kind.Name, name)] = id;
                    }
            if (Directory.Exists(Path.Combine(Folder, "values")))
                foreach (var file in Directory.GetFiles(Path.Combine(Folder, "values"), "*.xml"))
                    foreach (var e in XDocument.Load(file).Root.Elements())
                        values[(e.Name.LocalName == "string-array" ? "array" : e.Name.LocalName, (string)e.Attribute("name"))] = e;
            // The framework's own strings, as a device in English shows them.
            values[("string", "android:cancel")] = new XElement("string", "Cancel");
            values[("string", "android:ok")] = new XElement("string", "OK");
        }

        // Android's names for the designer's classes.
        static string Type(string kind) => kind == "Dimension" ? "dimen" : kind.ToLowerInvariant();

        public string GetResourceEntryName(int resid) => names.TryGetValue(resid, out var n) ? n.name : throw new NotFoundException("Resource ID #0x" + resid.ToString("x"));

        XElement Value(string type, int id)
        {
            if (names.TryGetValue(id, out var n) && values.TryGetValue((type, n.name), out var e)) return e;
            throw new NotFoundException(type + " resource ID #0x" + id.ToString("x"));
        }

        public string GetString(int id) => Text(Unescape(Value("string", id).Value));

        public string[] GetStringArray(int id) => Value("array", id).Elements("item").Select(i => Text(Unescape(i.Value))).ToArray();

        public Graphics.Color GetColor(int id) => new Graphics.Color(ParseColor(Value("color", id).Value));
        /// <summary>
        /// Wraps one colour for every state, so a state selector is never read; Android builds a
        /// ColorStateList with a colour per state from a selector in res/color.
        /// </summary>
        public ColorStateList GetColorStateList(int id) => new ColorStateList(GetColor(id));

        public float GetDimension(int id) => Dimension(Value("dimen", id).Value);

        /// <summary>A layout by id: the parsed Resources/layout file.</summary>
        public XElement GetLayout(int id)
        {
            lock (layouts)
                if (!layouts.TryGetValue(id, out var x))
                    layouts[id] = x = XDocument.Load(Path.Combine(Folder, "layout", GetResourceEntryName(id) + ".xml")).Root;
            return layouts[id];
        }

        /// <summary>An attribute value as text: @string/x references resolved, escapes undone.</summary>
        public string Text(string raw)
        {
            if (raw != null && raw.StartsWith("@string/")) return GetString(Id("String", raw.Substring(8)));
            return raw;
        }

        /// <summary>The id of a reference such as @array/x, @drawable/x, @layout/x, @id/x or @+id/x.</summary>
        public int Reference(string raw)
        {
            var parts = raw.TrimStart('@', '+').Split('/');
            string type = parts[0], name = parts[1];
            if (type.StartsWith("android:")) { type = type.Substring(8); name = "android:" + name; }
            return Id(type == "dimen" ? "Dimension" : char.ToUpperInvariant(type[0]) + type.Substring(1), name);
        }

        int Id(string kind, string name) => ids.TryGetValue((kind, name), out var id) ? id : throw new NotFoundException("@" + kind + "/" + name + " is not in the Resource class");

        public float Dimension(string raw)
        {
            if (raw.StartsWith("@dimen/")) return GetDimension(Id("Dimension", raw.Substring(7)));
            string unit = new string(raw.Where(char.IsLetter).ToArray());
            float n = float.Parse(raw.Substring(0, raw.Length - unit.Length), CultureInfo.InvariantCulture);
            // Any unit other than dp, dip and sp, such as pt, in or mm, is returned unscaled,
            // while Android converts those units through the display's density.
            return unit == "dp" || unit == "dip" ? n * DisplayMetrics.Density : unit == "sp" ? n * DisplayMetrics.ScaledDensity : n;
        }

        public int ParseColor(string raw)
        {
            if (raw.StartsWith("@color/")) return GetColor(Id("Color", raw.Substring(7))).ToArgb();
            string h = raw.TrimStart('#');
            if (h.Length <= 4) h = string.Concat(h.Select(c => new string(c, 2)));
            return unchecked((int)uint.Parse(h.Length == 6 ? "FF" + h : h, NumberStyles.HexNumber));
        }

        static string Unescape(string s) => s.Trim().Trim('"').Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\n", "\n").Replace("\\t", "\t");

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}
