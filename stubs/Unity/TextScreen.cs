// Stand-in for Unity's renderer and touch screen (engine not available here): the active UI printed as
// text in hierarchy order, and typed commands that act on it (see Help below).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using TMPro;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class TextScreen
    {
        const string Help = "commands: screen | click <label> | type <field> <text> | toggle <label> [on|off] | slide <name> <value> | back | wait <seconds> | quit\n"
            + "labels match case-insensitively, whole first, then by their start; add #n to pick the n-th of several (click ok#2); a field may also be given by its number (type 1 hello)";

        // One control on the screen and the words it can be called by.
        class Item
        {
            public Selectable control;
            public string line, title;
            public List<string> keys = new List<string>();    // what the screen shows: label, caption, placeholder
            public List<string> names = new List<string>();   // object names: its own, its element's
        }

        struct Entry
        {
            public int indent; public string text;
            public Entry(int indent, string text) { this.indent = indent; this.text = text; }
        }

        static List<Item> items;
        static GameObject lastTextGo;
        static string lastText;

        public static string Render()
        {
            var lines = Scan();
            return lines.Count == 0 ? "(nothing on screen)" : string.Join("\n", lines.Select(e => new string(' ', 2 * e.indent) + e.text));
        }

        static List<Entry> Scan()
        {
            CanvasUpdateRegistry.PerformUpdate();
            items = new List<Item>();
            lastTextGo = null; lastText = null;
            var all = new List<Entry>();
            foreach (var root in Roots()) all.AddRange(Walk(root));
            return all;
        }

        static IEnumerable<GameObject> Roots()
        {
            return EngineLoop.LiveObjects.Where(go => !go.destroyed && go.transform.parent == null).ToList();
        }

        static List<Entry> Walk(GameObject go)
        {
            var result = new List<Entry>();
            if (!go.activeSelf || go.destroyed) return result;
            var canvas = go.GetComponent<Canvas>();
            if (canvas != null && !canvas.enabled) return result;
            var control = Control(go);
            if (control != null)
            {
                result.Add(new Entry(0, Describe(control)));
                return result;
            }
            var mask = go.GetComponent<Mask>();
            foreach (var c in go.components.ToArray())
            {
                var g = c as Graphic;
                if (g == null || !g.enabled || g.color.a <= 0f || (mask != null && mask.enabled && !mask.showMaskGraphic)) continue;
                if (c is TMP_Text || c is Text)
                {
                    string s = Shown(c);
                    foreach (var l in s.Split('\n').Select(x => x.Trim()).Where(x => x.Length > 0)) result.Add(new Entry(0, l));
                    if (s.Trim().Length > 0) { lastTextGo = go; lastText = s.Trim(); }
                }
                else if (c is Image && ((Image)c).overrideSprite != null) result.Add(new Entry(0, Art(((Image)c).overrideSprite)));
                else if (c is RawImage && ((RawImage)c).texture != null) result.Add(new Entry(0, Art(((RawImage)c).texture)));
            }
            int under = result.Count > 0 ? 1 : 0;   // what lies on a shown graphic is drawn indented below it
            var parts = new List<List<Entry>>();
            foreach (Transform child in go.transform) { var w = Walk(child.gameObject); if (w.Count > 0) parts.Add(w); }
            var kids = parts.SelectMany(k => k).ToList();
            // A horizontal row of one-line children is shown as one line.
            var row = go.GetComponent<HorizontalLayoutGroup>();
            if (row != null && row.enabled && parts.Count > 1 && parts.All(k => k.Count == 1))
                kids = new List<Entry> { new Entry(0, string.Join("  ", kids.Select(k => k.text))) };
            foreach (var k in kids) result.Add(new Entry(k.indent + under, k.text));
            return result;
        }

        static string Art(Object art) { return "{" + art.name.Replace("(Clone)", "") + "}"; }

        // The first enabled control on the object; its children are drawn as part of it.
        static Selectable Control(GameObject go)
        {
            foreach (var c in go.components)
                if ((c is Button || c is Toggle || c is InputField || c is Slider) && ((Behaviour)c).enabled) return (Selectable)c;
            return null;
        }

        static string Describe(Selectable control)
        {
            var item = new Item { control = control };
            var go = control.gameObject;
            string label = control is Button || control is Toggle ? Label(go) : "";
            // A caption: for a control without its own label, the text shown just before it within the same
            // row; the control is then shown without its object name.
            string caption = label.Length == 0 && !(control is Button) && lastTextGo != null && Near(lastTextGo, go) ? lastText.TrimEnd(':', ' ') : null;
            string name = go.name, title = caption != null ? "" : " " + name;
            item.title = label.Length > 0 ? label : caption ?? name;
            string off = control.interactable ? "" : " (disabled)";
            if (control is Button) item.line = "[button: " + (label.Length > 0 ? label : name) + off + "]";
            else if (control is Toggle) item.line = (((Toggle)control).isOn ? "[x]" : "[ ]") + (label.Length > 0 ? " " + label : title) + off;
            else if (control is Slider)
            {
                var s = (Slider)control;
                item.line = "[slider" + title + ": " + Num(s.value) + " (" + Num(s.minValue) + ".." + Num(s.maxValue) + ")" + off + "]";
            }
            else
            {
                var f = (InputField)control;
                string hint = f.placeholder != null ? Shown(f.placeholder) : "";
                item.line = "[input" + title + ": " + (f.text.Length > 0 ? f.shownText : hint.Length > 0 ? "(" + hint + ")" : "") + off + "]";
                if (hint.Length > 0) item.keys.Add(hint);
            }
            if (label.Length > 0) item.keys.Add(label);
            item.names.Add(name);
            // The names of the element the control sits in (two levels up, while it holds no other control).
            var p = go.transform.parent;
            for (int i = 0; i < 2 && p != null && p.GetComponentsInChildren<Selectable>().Length == 1; i++, p = p.parent) item.names.Add(p.name);
            if (caption != null) item.keys.Add(caption);
            items.Add(item);
            lastTextGo = null;
            return item.line;
        }

        // The text and the control sit in the same row: a horizontal layout group at most two levels above the control.
        static bool Near(GameObject text, GameObject control)
        {
            var up = control.transform.parent;
            for (int i = 0; i < 2 && up != null; i++, up = up.parent)
                for (var t = text.transform; t != null; t = t.parent)
                    if (t == up) return up.GetComponent<HorizontalLayoutGroup>() != null;
            return false;
        }

        // The texts inside a control, as one line.
        static string Label(GameObject go)
        {
            var parts = new List<string>();
            foreach (var g in go.GetComponentsInChildren<Graphic>())
                if (g.enabled && g.color.a > 0f && (g is TMP_Text || g is Text)) parts.Add(Shown(g));
            return string.Join(" ", string.Join(" ", parts).Split(new[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries));
        }

        static readonly Regex SpriteTag = new Regex("<sprite(?:=\"?([^\" >]*)\"?)?(?:\\s+name=\"?([^\">]*)\"?)?[^>]*>", RegexOptions.IgnoreCase);
        static readonly Regex RichTag = new Regex("</?(?:b|i|u|s|color|size|sup|sub|alpha|mark|voffset|font|material|line-height|align|cspace|mspace|pos|indent|margin|nobr|noparse|smallcaps|lowercase|uppercase|allcaps|width|space|link|style|rotate|#[0-9a-f]+)(?:=[^>]*)?>", RegexOptions.IgnoreCase);

        // What a text graphic shows: its content without rich-text markup, sprites as {name}.
        static string Shown(Component c)
        {
            string s;
            bool rich = true;
            var tmp = c as TMP_Text;
            if (tmp != null) { s = tmp.text; rich = tmp.richText; }
            else if (c is Text) s = ((Text)c).text;
            else return "";
            if (s == null) return "";
            if (rich)
            {
                s = SpriteTag.Replace(s, m => "{" + (m.Groups[2].Success ? m.Groups[2].Value : m.Groups[1].Value) + "}");
                s = RichTag.Replace(s, "");
            }
            if (tmp != null && tmp.maxVisibleCharacters < s.Length) s = s.Substring(0, Math.Max(0, tmp.maxVisibleCharacters));
            return s;
        }

        static string Num(float v) { return v.ToString("0.###", CultureInfo.InvariantCulture); }

        // ---- commands ----

        public static string Execute(string command)
        {
            string cmd = (command ?? "").Trim();
            int sp = cmd.IndexOf(' ');
            string verb = (sp < 0 ? cmd : cmd.Substring(0, sp)).ToLowerInvariant();
            string rest = sp < 0 ? "" : cmd.Substring(sp + 1).Trim();
            switch (verb)
            {
                case "": return "";
                case "screen": return Render();
                case "help": return Help;
                case "quit": return "bye";
                case "wait": return Wait(rest);
                case "click": return Click(rest);
                case "type": return TypeInto(rest);
                case "toggle": return SetToggle(rest);
                case "slide": return Slide(rest);
                // Unity reports the Android back button as KeyCode.Escape, so back presses Escape.
                case "back": Input.Press(KeyCode.Escape); return "pressed the back key";
                default: return "unknown command '" + verb + "'\n" + Help;
            }
        }

        static string Wait(string arg)
        {
            float secs;
            if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out secs) || secs < 0) return "usage: wait <seconds>";
            const float frame = 1f / 30f;
            for (float done = 0f; done < secs - 1e-4f; done += frame) EngineLoop.Step(Math.Min(frame, secs - done));
            return "waited " + Num(secs) + " s";
        }

        static string Click(string label)
        {
            if (label.Length == 0) return "usage: click <label>";
            Scan();
            string why;
            var hit = Pick(label, items.Where(i => i.control is Button || i.control is Toggle).ToList(), "button", out why);
            if (hit == null) return why;
            bool done = Act(() => hit.control is Button ? ((Button)hit.control).Press() : ((Toggle)hit.control).Press(), out why);
            if (why != null) return why;
            return done ? "clicked " + Named(hit) : Named(hit) + " cannot be clicked now";
        }

        static string TypeInto(string arg)
        {
            if (arg.Length == 0) return "usage: type <field> <text>";
            Scan();
            var fields = items.Where(i => i.control is InputField).ToList();
            if (fields.Count == 0) return "there is no input field on the screen";
            string[] words = arg.Split(' ');
            Item hit = null;
            string text = null, why = null;
            for (int k = words.Length; k >= 1 && hit == null; k--)
            {
                string key = string.Join(" ", words.Take(k));
                var exact = fields.Where(i => i.keys.Any(x => Norm(x) == Norm(key))).ToList();
                if (exact.Count == 0) exact = fields.Where(i => i.names.Any(x => Norm(x) == Norm(key))).ToList();
                if (exact.Count == 1) { hit = exact[0]; text = string.Join(" ", words.Skip(k)); }
            }
            int n;
            if (hit == null && int.TryParse(words[0], out n))
            {
                if (n < 1 || n > fields.Count) return "there are " + fields.Count + " input fields; no field " + n;
                hit = fields[n - 1];
                text = string.Join(" ", words.Skip(1));
            }
            if (hit == null)
            {
                hit = Pick(words[0], fields, "input field", out why);
                if (hit == null) return why;
                text = string.Join(" ", words.Skip(1));
            }
            if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"') text = text.Substring(1, text.Length - 2);
            var f = (InputField)hit.control;
            if (!f.IsActive() || !f.IsInteractable()) return Named(hit) + " cannot be edited now";
            Act(() => { f.Type(text); return true; }, out why);
            return why ?? hit.title + ": " + f.shownText;
        }

        static string SetToggle(string arg)
        {
            string[] words = arg.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return "usage: toggle <label> [on|off]";
            string last = words[words.Length - 1].ToLowerInvariant();
            bool? want = words.Length > 1 && (last == "on" || last == "off") ? (bool?)(last == "on") : null;
            string label = string.Join(" ", want.HasValue ? words.Take(words.Length - 1) : words);
            Scan();
            string why;
            var hit = Pick(label, items.Where(i => i.control is Toggle).ToList(), "toggle", out why);
            if (hit == null) return why;
            var t = (Toggle)hit.control;
            if (!t.IsActive() || !t.IsInteractable()) return Named(hit) + " cannot be changed now";
            Act(() => { if (want.HasValue) t.isOn = want.Value; else t.isOn = !t.isOn; return true; }, out why);
            return why ?? Named((t.isOn ? "[x]" : "[ ]") + hit.line.Substring(3), hit.title);
        }

        static string Slide(string arg)
        {
            string[] words = arg.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            float v;
            if (words.Length < 2 || !float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                return "usage: slide <name> <value>";
            Scan();
            string why;
            var hit = Pick(string.Join(" ", words.Take(words.Length - 1)), items.Where(i => i.control is Slider).ToList(), "slider", out why);
            if (hit == null) return why;
            var s = (Slider)hit.control;
            if (!s.IsActive() || !s.IsInteractable()) return Named(hit) + " cannot be moved now";
            Act(() => { s.value = v; return true; }, out why);
            return why ?? hit.title + ": " + Num(s.value);
        }

        // Runs a user action; a script's exception is reported (as Unity logs it) and play goes on.
        static bool Act(Func<bool> action, out string error)
        {
            error = null;
            try { return action(); }
            catch (Exception ex)
            {
                EngineLoop.Report(ex);
                error = "error in the game's handler: " + ex.GetType().Name + ": " + ex.Message;
                return true;
            }
        }

        // A control as shown, with its caption when the line lacks it.
        static string Named(Item i) { return Named(i.line, i.title); }
        static string Named(string line, string title) { return line.Contains(title) ? line : title + ": " + line; }

        static string Norm(string s) { return Regex.Replace(s.Trim(), "\\s+", " ").ToLowerInvariant(); }

        // Shown words (whole, then start) before object names (whole, then start); "label#n" picks the n-th of several.
        static Item Pick(string query, List<Item> candidates, string kind, out string why)
        {
            why = null;
            int pick = 0;
            var m = Regex.Match(query, "^(.*)#(\\d+)$");
            if (m.Success) { query = m.Groups[1].Value; pick = int.Parse(m.Groups[2].Value); }
            string q = Norm(query);
            if (q.Length == 0) { why = "no " + kind + " label given"; return null; }
            List<Item> found = null;
            foreach (var tier in new Func<Item, bool>[] {
                i => i.keys.Any(k => Norm(k) == q), i => i.keys.Any(k => Norm(k).StartsWith(q)),
                i => i.names.Any(k => Norm(k) == q), i => i.names.Any(k => Norm(k).StartsWith(q)) })
                if ((found = candidates.Where(tier).ToList()).Count > 0) break;
            if (found.Count == 0) { why = "no " + kind + " matches '" + query + "'"; return null; }
            if (pick > 0)
            {
                if (pick <= found.Count) return found[pick - 1];
                why = "only " + found.Count + " " + kind + "(s) match '" + query + "'";
                return null;
            }
            if (found.Count == 1) return found[0];
            why = found.Count + " " + kind + "s match '" + query + "': " + string.Join(", ", found.Select((i, n) => (n + 1) + ") " + Named(i)))
                + "; add #n to choose, e.g. " + query + "#1";
            return null;
        }

        // ---- the interactive loop ----

        // Frames run in real time on this thread while a background thread reads commands. The screen is
        // printed after each command and whenever it has changed and then stayed the same for half a second.
        public static void Run(TextReader input, TextWriter output)
        {
            var queue = new ConcurrentQueue<string>();
            int eof = 0;
            var reader = new Thread(() =>
            {
                try { string l; while ((l = input.ReadLine()) != null) queue.Enqueue(l); }
                catch (Exception) { }
                Interlocked.Exchange(ref eof, 1);
            }) { IsBackground = true, Name = "TextScreen input" };
            reader.Start();
            bool echo = input != Console.In || Console.IsInputRedirected;
            var clock = System.Diagnostics.Stopwatch.StartNew();
            string shown = null, pending = null;
            double pendingSince = 0, waitUntil = 0, endAt = -1;
            bool showAfterWait = false;
            Action<string> show = s => { output.WriteLine("---- screen ----"); output.WriteLine(s); output.Flush(); shown = s; };
            output.WriteLine("type 'help' for commands");
            EngineLoop.RunRealTime(() =>
            {
                double now = clock.Elapsed.TotalSeconds;
                if (showAfterWait && now >= waitUntil) { showAfterWait = false; string s = Render(); if (s != shown) show(s); }
                string cmd;
                while (now >= waitUntil && queue.TryDequeue(out cmd))
                {
                    cmd = cmd.Trim();
                    if (cmd.Length == 0) continue;
                    if (echo) output.WriteLine("> " + cmd);
                    string verb = cmd.Split(' ')[0].ToLowerInvariant();
                    if (verb == "quit") { output.WriteLine("bye"); output.Flush(); return false; }
                    float secs;
                    if (verb == "wait" && float.TryParse(cmd.Substring(4).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out secs) && secs >= 0)
                    {
                        waitUntil = now + secs;
                        showAfterWait = true;
                        continue;
                    }
                    string result = Execute(cmd);
                    if (verb == "screen") show(result);
                    else
                    {
                        output.WriteLine(result);
                        if (verb != "help") show(Render());
                        else output.Flush();
                    }
                }
                string current = Render();
                if (current == shown) pending = null;
                else if (current != pending) { pending = current; pendingSince = now; }
                else if (now - pendingSince >= 0.5) { show(current); pending = null; }
                if (Volatile.Read(ref eof) == 1 && queue.IsEmpty && now >= waitUntil && !showAfterWait)
                {
                    if (endAt < 0) endAt = now + 1.0;
                    else if (now >= endAt)
                    {
                        if (Render() != shown) show(Render());
                        return false;
                    }
                }
                return true;
            });
        }
    }
}
