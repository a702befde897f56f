// Stand-in for Unity's serialized GameObject assets (prefabs, views): a plain indented text form parsed into a GameObject tree.
//
// One item a line; indentation gives nesting; blank lines and lines starting with '#' are skipped.
//   Name [inactive] [tag=T] [layer=N]   an object (one root per file); a deeper-indented object is a child.
//                                       A name with spaces goes in quotes.
//   :Type field=value ...               a component on the object above it, by class name (engine or game,
//                                       full name if ambiguous); :Transform / :RectTransform set its transform.
//   + field=value ...                   more values for the component of the line above.
// Values: 12  -0.5  true  "text with \"quotes\" and \n"  Word (an enum, A|B for flags, or a string)
//   1,2  1,2,3  1,2,3,4 (Vector2/3/4, Color, Rect; Euler angles for a Quaternion)   #RRGGBB[AA] (Color)   null
//   @  @Panel/Title  @Panel/Title:Text (the root, or an object/component by path from the root; a Transform or
//   component field takes that of the object)   a bare name in an asset field (Sprite, Texture, AudioClip, ...)
//   = a placeholder asset of that name   [v1 v2 ...] (array or List)   {field=value ...} (a [Serializable] class)
// Game components take only the fields Unity serializes (public or [SerializeField]); engine ones any member.
// An object has a RectTransform when it lists :RectTransform or a UI component, or its parent has one.
// Example:
//   Dialog
//     :RectTransform sizeDelta=600,400
//     :UI_Dialog m_title=@Title m_buttons=[@Ok @Cancel]
//     Title
//       :Text text="Hello" color=#FFCC00
//     Ok inactive
//       :Button
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    internal static class GameObjectText
    {
        sealed class Val { public string Text; public bool Quoted; public List<Val> Items; public List<(string, Val)> Fields; }
        sealed class Comp { public string Type; public int Line; public readonly List<(string name, Val val)> Values = new List<(string, Val)>(); }
        sealed class Node
        {
            public string Name, Tag = "Untagged"; public bool Active = true; public int Layer, Indent, Line;
            public Node Parent; public readonly List<Node> Children = new List<Node>(); public readonly List<Comp> Comps = new List<Comp>();
            public GameObject Go;
        }

        static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

        /// <summary>Parses the text; inScene false gives a template kept out of the scene (no messages) until Instantiate.</summary>
        internal static GameObject Parse(string text, string file, bool inScene)
        {
            Node root = ReadTree(text, file);
            bool was = Scene.s_buildingTemplate;
            Scene.s_buildingTemplate = true;
            var placed = new List<(Component c, Comp spec)>();
            try
            {
                Build(root, file, placed);
                // Each Parse call gets its own placeholder table, so two files that name the same
                // asset get two separate objects, unlike Unity, where both refer to the one loaded
                // asset.
                var assets = new Dictionary<(Type, string), Object>();
                foreach (var (c, spec) in placed)
                    foreach (var (name, val) in spec.Values)
                        SetMember(c, name, val, root.Go, assets, Where(file, spec.Line));
            }
            finally { Scene.s_buildingTemplate = was; }
            if (inScene)
            {
                Scene.MarkInScene(root.Go);
                Scene.s_roots.Add(root.Go);
                Scene.Refresh(root.Go);
            }
            return root.Go;
        }

        static string Where(string file, int line) => (file == null ? "" : Path.GetFileName(file)) + ":" + line;

        // ---- reading --------------------------------------------------------------------------

        static Node ReadTree(string text, string file)
        {
            Node root = null, last = null;
            Comp lastComp = null;
            var stack = new List<Node>();
            string[] lines = text.Replace("\r", "").Split('\n');
            for (int n = 0; n < lines.Length; n++)
            {
                string raw = lines[n];
                int indent = 0, i = 0;
                for (; i < raw.Length && (raw[i] == ' ' || raw[i] == '\t'); i++) indent += raw[i] == '\t' ? 4 : 1;
                string line = raw.Substring(i).TrimEnd();
                if (line.Length == 0 || line[0] == '#') continue;
                string where = Where(file, n + 1);
                if (line[0] == '+')
                {
                    if (lastComp == null) throw new FormatException(where + ": '+' with no component above");
                    ReadValues(line, 1, lastComp.Values, where);
                    continue;
                }
                while (stack.Count > 0 && stack[stack.Count - 1].Indent >= indent) stack.RemoveAt(stack.Count - 1);
                Node owner = stack.Count > 0 ? stack[stack.Count - 1] : null;
                if (line[0] == ':')
                {
                    if (owner == null) throw new FormatException(where + ": a component needs an object above it");
                    int end = line.IndexOf(' ');
                    lastComp = new Comp { Type = end < 0 ? line.Substring(1) : line.Substring(1, end - 1), Line = n + 1 };
                    if (end > 0) ReadValues(line, end, lastComp.Values, where);
                    owner.Comps.Add(lastComp);
                    continue;
                }
                int pos = 0;
                Val name = ReadValue(line, ref pos, where);
                last = new Node { Name = name.Text, Indent = indent, Line = n + 1, Parent = owner };
                var opts = new List<(string, Val)>();
                ReadValues(line, pos, opts, where, true);
                foreach (var (k, v) in opts)
                {
                    if (k == "inactive") last.Active = false;
                    else if (k == "tag") last.Tag = v.Text;
                    else if (k == "layer") last.Layer = int.Parse(v.Text, CultureInfo.InvariantCulture);
                    else throw new FormatException(where + ": unknown object option " + k);
                }
                if (owner != null) owner.Children.Add(last);
                else if (root == null) root = last;
                else throw new FormatException(where + ": a second root object");
                stack.Add(last);
                lastComp = null;
            }
            if (root == null) throw new FormatException(Where(file, 0) + ": no object");
            return root;
        }

        /// <summary>name=value pairs (or bare words when words is true) from pos to the end of the line.</summary>
        static void ReadValues(string line, int pos, List<(string, Val)> into, string where, bool words = false)
        {
            while (true)
            {
                while (pos < line.Length && line[pos] == ' ') pos++;
                if (pos >= line.Length) return;
                int eq = pos;
                while (eq < line.Length && line[eq] != '=' && line[eq] != ' ') eq++;
                string key = line.Substring(pos, eq - pos);
                if (eq >= line.Length || line[eq] != '=')
                {
                    if (!words) throw new FormatException(where + ": expected name=value at '" + key + "'");
                    into.Add((key, null));
                    pos = eq;
                    continue;
                }
                pos = eq + 1;
                into.Add((key, ReadValue(line, ref pos, where)));
            }
        }

        static Val ReadValue(string s, ref int pos, string where)
        {
            if (pos < s.Length && s[pos] == '"')
            {
                var sb = new System.Text.StringBuilder();
                for (pos++; ; pos++)
                {
                    if (pos >= s.Length) throw new FormatException(where + ": unclosed string");
                    char c = s[pos];
                    if (c == '"') { pos++; break; }
                    if (c == '\\' && pos + 1 < s.Length)
                    {
                        c = s[++pos];
                        sb.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
                    }
                    else sb.Append(c);
                }
                return new Val { Text = sb.ToString(), Quoted = true };
            }
            if (pos < s.Length && s[pos] == '[')
            {
                var list = new Val { Items = new List<Val>() };
                for (pos++; ;)
                {
                    while (pos < s.Length && s[pos] == ' ') pos++;
                    if (pos >= s.Length) throw new FormatException(where + ": unclosed [");
                    if (s[pos] == ']') { pos++; return list; }
                    list.Items.Add(ReadValue(s, ref pos, where));
                }
            }
            if (pos < s.Length && s[pos] == '{')
            {
                var obj = new Val { Fields = new List<(string, Val)>() };
                for (pos++; ;)
                {
                    while (pos < s.Length && s[pos] == ' ') pos++;
                    if (pos >= s.Length) throw new FormatException(where + ": unclosed {");
                    if (s[pos] == '}') { pos++; return obj; }
                    int eq = s.IndexOf('=', pos);
                    if (eq < 0) throw new FormatException(where + ": expected name=value in {");
                    string key = s.Substring(pos, eq - pos);
                    pos = eq + 1;
                    obj.Fields.Add((key, ReadValue(s, ref pos, where)));
                }
            }
            int start = pos;
            while (pos < s.Length && s[pos] != ' ' && s[pos] != ']' && s[pos] != '}') pos++;
            return new Val { Text = s.Substring(start, pos - start) };
        }

        // ---- building -------------------------------------------------------------------------

        static bool IsUi(Type t)
        {
            for (; t != null; t = t.BaseType)
                if (t == typeof(RectTransform) || t.Namespace == "UnityEngine.UI" || t.Name == "Canvas") return true;
            return false;
        }

        static void Build(Node node, string file, List<(Component, Comp)> placed)
        {
            var types = new List<Type>();
            bool rect = node.Parent?.Go.m_transform is RectTransform;
            foreach (Comp c in node.Comps)
            {
                Type t = ResolveType(c.Type, Where(file, c.Line));
                types.Add(t);
                rect |= IsUi(t);
            }
            var go = new GameObject(node.Name, rect) { m_activeSelf = node.Active, tag = node.Tag, layer = node.Layer };
            node.Go = go;
            if (node.Parent != null)
            {
                go.m_transform.m_parent = node.Parent.Go.m_transform;
                node.Parent.Go.m_transform.m_children.Add(go.m_transform);
            }
            for (int i = 0; i < types.Count; i++)
                placed.Add((types[i] == typeof(Transform) || types[i] == typeof(RectTransform) ? go.m_transform : go.AddComponent(types[i]), node.Comps[i]));
            foreach (Node child in node.Children) Build(child, file, placed);
        }

        static bool s_referencesLoaded;

        static Type ResolveType(string name, string where)
        {
            if (s_types.TryGetValue(name, out Type found)) return found;
            if (!s_referencesLoaded && Assembly.GetEntryAssembly() != null)
            {
                s_referencesLoaded = true;
                foreach (AssemblyName a in Assembly.GetEntryAssembly().GetReferencedAssemblies())
                    try { Assembly.Load(a); } catch (Exception) { }
            }
            var matches = new List<Type>();
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.IsDynamic || a.FullName.StartsWith("System") || a.FullName.StartsWith("Microsoft")) continue;
                Type[] all;
                try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types; }
                foreach (Type t in all)
                    if (t != null && (t.FullName == name || t.Name == name) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) matches.Add(t);
            }
            Type exact = matches.Find(t => t.FullName == name);
            if (exact == null && matches.Count != 1)
                throw new FormatException(where + (matches.Count == 0 ? ": no component type " : ": ambiguous component type ") + name);
            return s_types[name] = exact ?? matches[0];
        }

        // ---- values -------------------------------------------------------------------------------

        static void SetMember(Component c, string name, Val val, GameObject root, Dictionary<(Type, string), Object> assets, string where)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                FieldInfo f = t.GetField(name, flags);
                if (f != null)
                {
                    // A public field that is readonly or marked [NonSerialized] is still set here,
                    // though Unity does not serialize such fields.
                    if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
                        throw new FormatException(where + ": " + t.Name + "." + name + " is not serialized (not public, no [SerializeField])");
                    f.SetValue(c, Convert(val, f.FieldType, root, assets, where));
                    return;
                }
                PropertyInfo p = engine ? t.GetProperty(name, flags) : null;
                if (p != null && p.CanWrite)
                {
                    p.SetValue(c, Convert(val, p.PropertyType, root, assets, where));
                    return;
                }
            }
            throw new FormatException(where + ": " + c.GetType().Name + " has no field " + name);
        }

        static float F(string s) => float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);

        static object Convert(Val v, Type type, GameObject root, Dictionary<(Type, string), Object> assets, string where)
        {
            try
            {
                if (v.Items != null)
                {
                    Type elem = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                    var items = new List<object>();
                    foreach (Val item in v.Items) items.Add(Convert(item, elem, root, assets, where));
                    if (type.IsArray)
                    {
                        Array a = Array.CreateInstance(elem, items.Count);
                        for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                        return a;
                    }
                    var list = (IList)Activator.CreateInstance(type);
                    foreach (object o in items) list.Add(o);
                    return list;
                }
                if (v.Fields != null)
                {
                    object o = Activator.CreateInstance(type, true);
                    foreach (var (name, fv) in v.Fields)
                    {
                        FieldInfo f = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                        if (f == null || !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) throw new FormatException(type.Name + " has no serialized field " + name);
                        f.SetValue(o, Convert(fv, f.FieldType, root, assets, where));
                    }
                    return o;
                }
                string s = v.Text;
                if (!v.Quoted && s == "null" && !type.IsValueType) return null;
                if (type == typeof(string) || type == typeof(object)) return s;
                if (type.IsEnum) return Enum.Parse(type, s.Replace('|', ','), true);
                if (type.IsPrimitive) return System.Convert.ChangeType(type == typeof(bool) ? bool.Parse(s) : double.Parse(s, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
                if (type == typeof(Color) && s.StartsWith("#"))
                {
                    uint x = uint.Parse(s.Substring(1), NumberStyles.HexNumber);
                    if (s.Length == 7) x = (x << 8) | 0xFF;
                    return new Color((x >> 24) / 255f, ((x >> 16) & 0xFF) / 255f, ((x >> 8) & 0xFF) / 255f, (x & 0xFF) / 255f);
                }
                string[] n = s.Split(',');
                if (type == typeof(Vector2)) return new Vector2(F(n[0]), F(n[1]));
                if (type == typeof(Vector3)) return new Vector3(F(n[0]), F(n[1]), n.Length > 2 ? F(n[2]) : 0);
                if (type == typeof(Vector4)) return new Vector4(F(n[0]), F(n[1]), F(n[2]), F(n[3]));
                if (type == typeof(Color)) return new Color(F(n[0]), F(n[1]), F(n[2]), n.Length > 3 ? F(n[3]) : 1);
                if (type == typeof(Rect)) return new Rect(F(n[0]), F(n[1]), F(n[2]), F(n[3]));
                if (type == typeof(Quaternion)) return n.Length == 4 ? new Quaternion(F(n[0]), F(n[1]), F(n[2]), F(n[3])) : Quaternion.Euler(F(n[0]), F(n[1]), F(n[2]));
                if (typeof(Object).IsAssignableFrom(type))
                {
                    if (s.StartsWith("@")) return Reference(s.Substring(1), type, root, where);
                    if (typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject)) throw new FormatException("a reference starts with @");
                    if (!assets.TryGetValue((type, s), out Object asset))
                    {
                        asset = (Object)Activator.CreateInstance(type == typeof(Texture) ? typeof(Texture2D) : type, true);
                        asset.m_name = s;
                        assets[(type, s)] = asset;
                    }
                    return asset;
                }
                throw new FormatException("no text form for " + type.Name);
            }
            catch (Exception e) when (!(e is FormatException fe && fe.Message.StartsWith(where)))
            {
                throw new FormatException(where + ": value '" + v.Text + "' for " + type.Name + ": " + e.Message, e);
            }
        }

        static object Reference(string path, Type type, GameObject root, string where)
        {
            string comp = null;
            int colon = path.IndexOf(':');
            if (colon >= 0) { comp = path.Substring(colon + 1); path = path.Substring(0, colon); }
            Transform t = path.Length == 0 ? root.m_transform : root.m_transform.Find(path);
            if (t == null) throw new FormatException(where + ": no object @" + path);
            GameObject g = t.m_gameObject;
            Object target;
            if (comp != null) target = g.GetComponent(ResolveType(comp, where));
            else if (type == typeof(GameObject) || type == typeof(Object)) target = g;
            else target = g.GetComponent(type);
            if (target == null || !type.IsInstanceOfType(target))
                throw new FormatException(where + ": @" + path + " has no " + (comp ?? type.Name));
            return target;
        }
    }
}
