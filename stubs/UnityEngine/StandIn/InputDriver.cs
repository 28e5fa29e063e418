// Stand-in for Unity's EventSystem and input module: delivers clicks, presses, drags, keys and typing to objects, and describes the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.StandIn
{
    public static class InputDriver
    {
        static GameObject pressed;
        static PointerEventData data;

        internal static void Clear()
        {
            pressed = null;
            data = null;
        }

        /// <summary>
        /// An active object by path: the first segment names a root object or any object in the scene (an open panel);
        /// each next one a child, else the nearest descendant. "name#2" is the third active object of that name there.
        /// A "(Clone)" suffix is ignored. Null when not found.
        /// </summary>
        public static GameObject Find(string path)
        {
            var parts = path.Trim('/').Split('/');
            var level = Engine.roots.Where(r => r.activeSelf).ToList();
            var go = Pick(level, parts[0]) ?? Pick(level.SelectMany(Descendants).ToList(), parts[0]);
            foreach (var part in parts.Skip(1))
            {
                if (go == null) return null;
                var children = go.transform.children.Select(c => c.gameObject).Where(c => c.activeSelf).ToList();
                go = Pick(children, part) ?? Pick(children.SelectMany(Descendants).ToList(), part);
            }
            return go;
        }

        static IEnumerable<GameObject> Descendants(GameObject go)
        {
            var queue = new Queue<GameObject>(new[] { go });
            while (queue.Count > 0)
            {
                var g = queue.Dequeue();
                yield return g;
                foreach (var c in g.transform.children) if (c.gameObject.activeSelf) queue.Enqueue(c.gameObject);
            }
        }

        static GameObject Pick(List<GameObject> list, string part)
        {
            var hash = part.LastIndexOf('#');
            var index = hash > 0 ? int.Parse(part.Substring(hash + 1)) : 0;
            var name = hash > 0 ? part.Substring(0, hash) : part;
            return list.Where(g => BaseName(g.name) == name).Skip(index).FirstOrDefault();
        }

        static string BaseName(string n)
        {
            while (n.EndsWith("(Clone)")) n = n.Substring(0, n.Length - 7);
            return n.Trim();
        }

        /// <summary>The centre of the object's rect in screen pixels.</summary>
        public static Vector2 ScreenPoint(GameObject go) => ((RectTransform)go.transform).screenRect.center;

        /// <summary>The topmost active graphic with raycastTarget under a screen point (later objects draw on top).</summary>
        public static GameObject HitTest(Vector2 point)
        {
            GameObject hit = null;
            void Visit(GameObject go)
            {
                var group = go.GetComponent<CanvasGroup>();
                if (group != null && !group.blocksRaycasts) return;
                var g = go.GetComponent<Graphic>();
                if (g != null && g.enabled && g.raycastTarget && ((RectTransform)go.transform).screenRect.Contains(point)) hit = go;
                foreach (var c in go.transform.children.ToArray()) if (c.gameObject.activeSelf) Visit(c.gameObject);
            }
            foreach (var r in Engine.roots.ToArray()) if (r.activeSelf) Visit(r);
            return hit;
        }

        // ExecuteEvents.ExecuteHierarchy: the object or its nearest ancestor with a handler; every handler there is called.
        static GameObject Execute<T>(GameObject go, Action<T> call) where T : IEventSystemHandler
        {
            for (var t = go.transform; t != null; t = t.parent)
            {
                var handlers = t.gameObject.components.OfType<T>().Where(h => !(h is Behaviour b) || b.isActiveAndEnabled).ToList();
                if (handlers.Count == 0) continue;
                foreach (var h in handlers) Engine.Call(() => call(h));
                return t.gameObject;
            }
            return null;
        }

        static GameObject Handler<T>(GameObject go)
        {
            for (var t = go.transform; t != null; t = t.parent) if (t.gameObject.components.OfType<T>().Any()) return t.gameObject;
            return null;
        }

        static PointerEventData Data(GameObject go, Vector2 point)
        {
            Input.mousePosition = point;
            data.position = point;
            data.pointerEnter = go;
            data.pointerCurrentRaycast = new RaycastResult { gameObject = go, screenPosition = point };
            return data;
        }

        /// <summary>Presses the left button on an active object: Input.GetMouseButton(0) holds until PointerUp.</summary>
        public static bool PointerDown(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) return false;
            var point = ScreenPoint(go);
            data = new PointerEventData(null) { pressPosition = point };
            Input.mouseHeld = true;
            pressed = Execute<IPointerDownHandler>(go, h => h.OnPointerDown(Data(go, point)));
            data.pointerPress = pressed ?? Handler<IPointerClickHandler>(go);
            return true;
        }

        /// <summary>Releases the button over an object; clicks it when it is what was pressed. True when a handler got the release.</summary>
        public static bool PointerUp(GameObject go) => Release(go, out var clicked) || clicked;

        static bool Release(GameObject go, out bool clicked)
        {
            clicked = false;
            if (data == null || go == null) return false;
            var point = go.activeInHierarchy ? ScreenPoint(go) : data.position;
            Input.mouseHeld = false;
            var delivered = pressed != null && Execute<IPointerUpHandler>(pressed, h => h.OnPointerUp(Data(go, point))) != null;
            var press = data.pointerPress;
            pressed = null;
            data = null;
            if (press == null || !go.activeInHierarchy || Handler<IPointerClickHandler>(go) != press) return delivered;
            data = new PointerEventData(null) { pointerPress = press };
            Execute<IPointerClickHandler>(press, h => h.OnPointerClick(Data(go, point)));
            data = null;
            clicked = true;
            return delivered;
        }

        /// <summary>A click: press and release on an active object (a Button fires onClick when interactable).</summary>
        public static bool Click(GameObject go)
        {
            if (!PointerDown(go)) return false;
            Release(go, out var clicked);
            return clicked;
        }

        /// <summary>Flips a Toggle through a click.</summary>
        public static bool Toggle(GameObject go) => Click(go);

        /// <summary>Types text into an InputField (onValueChanged fires on change).</summary>
        public static bool Type(GameObject go, string text)
        {
            var field = go?.GetComponent<InputField>();
            if (field == null || !go.activeInHierarchy || !field.IsInteractable()) return false;
            Engine.Call(() => field.text = text);
            return true;
        }

        /// <summary>Picks option index of a Dropdown (onValueChanged fires on change).</summary>
        public static bool Choose(GameObject go, int index)
        {
            var dropdown = go?.GetComponent<Dropdown>();
            if (dropdown == null || !go.activeInHierarchy || !dropdown.IsInteractable()) return false;
            Engine.Call(() => dropdown.value = index);
            return true;
        }

        /// <summary>Makes Input.GetKeyDown(key) true during the next frame.</summary>
        public static void Key(KeyCode key) => Input.pendingKeys.Add(key);

        /// <summary>Drags an object onto the centre of another.</summary>
        public static bool Drag(GameObject from, GameObject to) => to != null && to.activeInHierarchy && Drag(from, ScreenPoint(to));

        /// <summary>
        /// Press on an object, BeginDrag, Drag in steps to a screen point, release there: PointerUp, then EndDrag,
        /// with eventData.position and pointerCurrentRaycast/pointerEnter set to the topmost graphic under the pointer.
        /// </summary>
        public static bool Drag(GameObject from, Vector2 point)
        {
            if (!PointerDown(from)) return false;
            var start = data.pressPosition;
            var target = Handler<IDragHandler>(from);
            data.pointerDrag = target;
            data.dragging = true;
            if (target != null) Execute<IBeginDragHandler>(target, h => h.OnBeginDrag(Data(HitTest(start), start)));
            const int steps = 5;
            for (var i = 1; i <= steps; i++)
            {
                var p = Vector2.Lerp(start, point, i / (float)steps);
                data.delta = p - data.position;
                if (target != null) Execute<IDragHandler>(target, h => h.OnDrag(Data(HitTest(p), p)));
            }
            var over = HitTest(point);
            var d = data;
            Input.mouseHeld = false;
            if (pressed != null) Execute<IPointerUpHandler>(pressed, h => h.OnPointerUp(Data(over, point)));
            if (target != null) Execute<IEndDragHandler>(target, h => h.OnEndDrag(Data(over, point)));
            pressed = null;
            data = null;
            return true;
        }

        /// <summary>
        /// The open screen as text: active objects from the roots (two spaces a level), with "text" of a Text,
        /// [button] / [button off] (not interactable), [toggle on|off], [input "text"], [dropdown "option"], [slider v].
        /// </summary>
        public static string Describe()
        {
            var sb = new StringBuilder();
            void Visit(GameObject go, int depth)
            {
                sb.Append(' ', depth * 2).Append(go.name);
                foreach (var c in go.components)
                {
                    switch (c)
                    {
                        case Text t when t.text != "": sb.Append(" \"").Append(t.text.Replace("\n", "\\n")).Append('"'); break;
                        case Button b: sb.Append(b.IsInteractable() && b.enabled ? " [button]" : " [button off]"); break;
                        case UI.Toggle t: sb.Append(t.isOn ? " [toggle on" : " [toggle off").Append(t.IsInteractable() ? "]" : " disabled]"); break;
                        case InputField f: sb.Append(" [input \"").Append(f.text).Append("\"]"); break;
                        case Dropdown d: sb.Append(" [dropdown \"").Append(d.options.Count > 0 ? d.options[d.value].text : "").Append("\"]"); break;
                        case Slider s: sb.Append(" [slider ").Append(s.value.ToString(System.Globalization.CultureInfo.InvariantCulture)).Append(']'); break;
                    }
                }
                sb.Append('\n');
                foreach (var c in go.transform.children.ToArray()) if (c.gameObject.activeSelf) Visit(c.gameObject, depth + 1);
            }
            foreach (var r in Engine.roots.ToArray()) if (r.activeSelf) Visit(r, 0);
            return sb.ToString();
        }
    }
}
