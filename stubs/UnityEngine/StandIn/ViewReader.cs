// Stand-in for Unity's prefab assets: reads a view file (plain text) into a GameObject tree outside the scene.
//
// View file format (UTF-8; blank lines and lines starting with '#' are ignored; 2 spaces of indentation per level):
//   <name> [off]                 an object (no spaces in the name); [off] = created inactive. The first object line is the
//                                root; a deeper line is a child of the nearest object line one level up, in file order.
//   @<Type> key=value ...        a component of the object one level up, added in order ([RequireComponent] honoured;
//                                a component already added by a requirement is reused). Type is a simple class name,
//                                looked up in UnityEngine, then Framework, then Game, then other loaded assemblies.
//   @RectTransform size=w,h pos=x,y anchorMin=x,y anchorMax=x,y pivot=x,y   geometry only (defaults 100,100 / 0,0 /
//                                0.5,0.5 / 0.5,0.5 / 0.5,0.5; pos is anchoredPosition). Every object has a RectTransform.
// key: a public field, or a property with a public setter. value:
//   12  -1.5  true  "text" (escapes \" \\ \n) or a bare token; x,y or x,y,z; #RRGGBB or #RRGGBBAA; an enum member name;
//   &path: an object relative to the root (&. the root, &a/b a descendant, &a/b#2 the third same-named sibling); a GameObject
//          field gets the object, a Transform field its transform, another Component field GetComponent of its type;
//   [v1,v2,...] for arrays and List<>; an asset path for Sprite/Texture/AudioClip/Material/GameObject fields
//          (UI/Sprites/x.png, loaded with Resources, missing -> null).
// Events (onClick, onValueChanged): &path:Type.Method or &path:Type.Method(arg) with an int, float, bool or "string"
//   argument; several targets separated by ';'. Without an argument a one-parameter method gets the event's value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.Events;

namespace UnityEngine.StandIn
{
    public static class ViewReader
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        /// <summary>Reads a view file into a prefab asset: outside the scene, never awakened; Object.Instantiate makes live copies.</summary>
        public static GameObject Load(string file) => Parse(File.ReadAllText(file), file);

        public static GameObject Parse(string text, string source = "view")
        {
            GameObject root = null;
            var stack = new List<GameObject>();
            var sets = new List<(Component c, string key, string value, string at)>();
            var lines = text.Split('\n');
            for (var i = 0; i < lines.Length; i++)
            {
                var line = lines[i].TrimEnd('\r');
                var body = line.TrimStart(' ');
                if (body == "" || body[0] == '#') continue;
                var depth = (line.Length - body.Length) / 2;
                var at = source + ":" + (i + 1);
                if (body[0] == '@')
                {
                    if (depth == 0 || depth > stack.Count) { Warn(at, "component without an object"); continue; }
                    var go = stack[depth - 1];
                    var tokens = Split(body.Substring(1), ' ');
                    var type = FindType(tokens[0]);
                    if (type == null) { Warn(at, "unknown component " + tokens[0]); continue; }
                    var c = go.components.FirstOrDefault(x => x.GetType() == type) ?? go.AddComponent(type);
                    foreach (var kv in tokens.Skip(1))
                    {
                        var eq = kv.IndexOf('=');
                        if (eq <= 0) Warn(at, "bad value " + kv);
                        else sets.Add((c, kv.Substring(0, eq), kv.Substring(eq + 1), at));
                    }
                }
                else
                {
                    var parts = body.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    if (depth > stack.Count || depth == 0 && root != null) { Warn(at, "bad indentation"); continue; }
                    var go = new GameObject(parts[0], true);
                    if (depth == 0) root = go;
                    else go.transform.SetParent(stack[depth - 1].transform, false, false);
                    if (parts.Contains("[off]")) go.SetActive(false);
                    stack.RemoveRange(depth, stack.Count - depth);
                    stack.Add(go);
                }
            }
            foreach (var (c, key, value, at) in sets)
            {
                try { Set(root, c, key, value, at); }
                catch (Exception e) { Warn(at, key + "=" + value + ": " + e.Message); }
            }
            return root;
        }

        static void Warn(string at, string message) => Debug.LogWarning(at + ": " + message);

        static Type FindType(string name)
        {
            if (types.TryGetValue(name, out var found)) return found;
            var asms = new List<Assembly> { typeof(Object).Assembly };
            foreach (var n in new[] { "Framework", "Game" })
            {
                try { asms.Add(Assembly.Load(n)); } catch (Exception) { }
            }
            asms.AddRange(AppDomain.CurrentDomain.GetAssemblies());
            foreach (var asm in asms.Distinct())
            {
                Type[] all;
                try { all = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types; }
                found = all.FirstOrDefault(t => t != null && t.Name == name && !t.IsAbstract && typeof(Component).IsAssignableFrom(t));
                if (found != null) return types[name] = found;
            }
            return null;
        }

        static void Set(GameObject root, Component c, string key, string value, string at)
        {
            if (c is RectTransform) key = key == "size" ? "sizeDelta" : key == "pos" ? "anchoredPosition" : key;
            var type = c.GetType();
            var f = type.GetField(key, BindingFlags.Public | BindingFlags.Instance);
            var p = f == null ? type.GetProperties(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(x => x.Name == key) : null;
            var t = f?.FieldType ?? p?.PropertyType;
            if (t == null) { Warn(at, "no member " + key + " on " + type.Name); return; }
            if (typeof(UnityEventBase).IsAssignableFrom(t))
            {
                var ev = (UnityEventBase)(f != null ? f.GetValue(c) : p.GetValue(c));
                foreach (var target in Split(value, ';')) AddTarget(root, ev, target, at);
                return;
            }
            var v = Convert(root, value, t);
            if (f != null) f.SetValue(c, v);
            else if (p.SetMethod != null && p.SetMethod.IsPublic) p.SetValue(c, v);
            else Warn(at, key + " has no public setter");
        }

        // &path:Type.Method or &path:Type.Method(arg)
        static void AddTarget(GameObject root, UnityEventBase ev, string target, string at)
        {
            var colon = target.IndexOf(':');
            var paren = target.IndexOf('(');
            var sig = paren < 0 ? target.Substring(colon + 1) : target.Substring(colon + 1, paren - colon - 1);
            var dot = sig.LastIndexOf('.');
            if (!target.StartsWith("&") || colon < 0 || dot < 0) { Warn(at, "bad event target " + target); return; }
            var go = Find(root, target.Substring(1, colon - 1));
            var typeName = sig.Substring(0, dot);
            var comp = go.components.FirstOrDefault(x => Chain(x.GetType()).Any(t => t.Name == typeName));
            if (comp == null) { Warn(at, "no component " + typeName + " on " + go.name); return; }
            var candidates = comp.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(m => m.Name == sig.Substring(dot + 1)).ToList();
            MethodInfo method;
            object[] args = null;
            if (paren >= 0)
            {
                method = candidates.FirstOrDefault(m => m.GetParameters().Length == 1);
                if (method != null) args = new[] { Convert(root, target.Substring(paren + 1, target.LastIndexOf(')') - paren - 1), method.GetParameters()[0].ParameterType) };
            }
            else method = candidates.FirstOrDefault(m => m.GetParameters().Length == 0) ?? candidates.FirstOrDefault(m => m.GetParameters().Length == 1);
            if (method == null) { Warn(at, "no method " + sig); return; }
            ev.AddPersistent(comp, method, args);
        }

        static IEnumerable<Type> Chain(Type t)
        {
            for (; t != null; t = t.BaseType) yield return t;
        }

        static GameObject Find(GameObject root, string path)
        {
            var go = root;
            if (path == ".") return go;
            foreach (var part in path.Split('/'))
            {
                var hash = part.LastIndexOf('#');
                var name = hash > 0 ? part.Substring(0, hash) : part;
                var index = hash > 0 ? int.Parse(part.Substring(hash + 1)) : 0;
                go = go.transform.children.Select(x => x.gameObject).Where(x => x.name == name).Skip(index).FirstOrDefault();
                if (go == null) throw new ArgumentException("no object " + path);
            }
            return go;
        }

        static object Convert(GameObject root, string raw, Type t)
        {
            if (raw.StartsWith("&"))
            {
                var go = Find(root, raw.Substring(1));
                if (t == typeof(GameObject)) return go;
                if (typeof(Transform).IsAssignableFrom(t)) return go.transform;
                return go.GetComponent(t) ?? throw new ArgumentException("no " + t.Name + " on " + go.name);
            }
            var et = Serial.Element(t);
            if (et != null)
            {
                var items = Split(raw.Substring(1, raw.Length - 2), ',').Select(x => Convert(root, x, et)).ToList();
                var list = t.IsArray ? (IList)Array.CreateInstance(et, items.Count) : (IList)Activator.CreateInstance(t);
                for (var i = 0; i < items.Count; i++)
                {
                    if (t.IsArray) list[i] = items[i];
                    else list.Add(items[i]);
                }
                return list;
            }
            if (t == typeof(string)) return Unquote(raw);
            if (t == typeof(bool)) return raw == "true";
            if (t.IsEnum) return Enum.Parse(t, raw);
            if (t.IsPrimitive) return System.Convert.ChangeType(double.Parse(raw, CultureInfo.InvariantCulture), t);
            if (t == typeof(Vector2) || t == typeof(Vector3))
            {
                var n = raw.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                var v = new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0);
                return t == typeof(Vector2) ? (object)(Vector2)v : v;
            }
            if (t == typeof(Color))
            {
                float Hex(int i) => i + 2 <= raw.Length ? int.Parse(raw.Substring(i, 2), NumberStyles.HexNumber) / 255f : 1;
                return new Color(Hex(1), Hex(3), Hex(5), Hex(7));
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                var path = Unquote(raw);
                var dot = path.LastIndexOf('.');
                return Resources.Load(dot > path.LastIndexOf('/') ? path.Substring(0, dot) : path, t);
            }
            throw new FormatException("cannot read a " + t.Name);
        }

        static string Unquote(string raw)
        {
            if (raw.Length < 2 || raw[0] != '"') return raw;
            var sb = new StringBuilder();
            for (var i = 1; i < raw.Length - 1; i++)
            {
                if (raw[i] == '\\' && i + 1 < raw.Length - 1)
                {
                    i++;
                    sb.Append(raw[i] == 'n' ? '\n' : raw[i]);
                }
                else sb.Append(raw[i]);
            }
            return sb.ToString();
        }

        // Splits on sep outside quotes, brackets and parentheses.
        static List<string> Split(string s, char sep)
        {
            var parts = new List<string>();
            var sb = new StringBuilder();
            int nest = 0;
            var quoted = false;
            for (var i = 0; i < s.Length; i++)
            {
                var ch = s[i];
                if (quoted && ch == '\\' && i + 1 < s.Length) { sb.Append(ch).Append(s[++i]); continue; }
                if (ch == '"') quoted = !quoted;
                else if (!quoted && (ch == '[' || ch == '(')) nest++;
                else if (!quoted && (ch == ']' || ch == ')')) nest--;
                if (ch == sep && !quoted && nest == 0)
                {
                    if (sb.Length > 0) parts.Add(sb.ToString());
                    sb.Clear();
                }
                else sb.Append(ch);
            }
            if (sb.Length > 0) parts.Add(sb.ToString());
            return parts;
        }
    }
}
