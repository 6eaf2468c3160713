// Stand-in only: draws the shown panels as text and passes a chosen click on, as Unity's renderer and
// mouse would.
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine.UIElements;

namespace UnityEngine
{
    public static class TextScreen
    {
        private static readonly List<VisualElement> Clickable = new List<VisualElement>();

        /// <summary>
        /// Each shown panel, one element a line; "[N]" numbers what can be clicked.
        /// </summary>
        public static string Show()
        {
            Clickable.Clear();
            var screen = new StringBuilder();
            foreach (var document in Engine.Behaviours().OfType<UIDocument>().Where(d => d.enabled && Shown(d.rootVisualElement)))
            {
                screen.AppendLine("== " + document.name);
                Draw(document.rootVisualElement, "", screen);
            }
            return screen.ToString();
        }

        /// <summary>
        /// Sends a MouseUpEvent to the element numbered N, when it is enabled, as Unity's picking does.
        /// </summary>
        public static void Click(int number)
        {
            if (number >= 1 && number <= Clickable.Count && Clickable[number - 1].enabledInHierarchy)
                Clickable[number - 1].SendEvent(new MouseUpEvent());
        }

        /// <summary>
        /// A number clicks, an empty line runs a frame, "q" or the end of input ends; time runs in real
        /// time between frames, and frames run on while a scene load is pending, as Unity's would.
        /// </summary>
        public static void Run(TextReader input, TextWriter output)
        {
            var clock = Stopwatch.StartNew();
            while (true)
            {
                do
                {
                    Engine.Frame((float)clock.Elapsed.TotalSeconds);
                    clock.Restart();
                }
                while (Engine.Pending.Count > 0);
                output.Write(Show() + "number: click, Enter: next frame, q: quit> ");
                var line = input.ReadLine()?.Trim();
                if (line == null || line == "q")
                    return;
                if (int.TryParse(line, out var number))
                    Click(number);
            }
        }

        private static bool Shown(VisualElement element) => element.visible && element.style.display != DisplayStyle.None;

        private static void Draw(VisualElement element, string indent, StringBuilder screen)
        {
            if (!Shown(element))
                return;
            if (element.HasCallback(typeof(MouseUpEvent)))
            {
                Clickable.Add(element);
                var texts = Subtree(element).Skip(1).Select(e => Describe(e, false)).Prepend(Describe(element, true)).Where(t => t != "");
                screen.AppendLine($"{indent}[{Clickable.Count}] {string.Join(" | ", texts)}{(element.enabledInHierarchy ? "" : " (disabled)")}");
                return;
            }
            var line = Describe(element, true);
            if (line != "")
                screen.AppendLine(indent + line);
            foreach (var child in element.Children())
                Draw(child, indent + "  ", screen);
        }

        private static IEnumerable<VisualElement> Subtree(VisualElement element)
            => Shown(element) ? element.Children().SelectMany(Subtree).Prepend(element) : Enumerable.Empty<VisualElement>();

        private static string Describe(VisualElement element, bool classes)
        {
            var parts = new List<string>();
            if (classes && element.GetClasses().Any())
                parts.Add("<" + string.Join(" ", element.GetClasses()) + ">");
            if (element is Label label && !string.IsNullOrEmpty(label.text))
                parts.Add(label.text);
            if (element is Image image)
                parts.Add("icon " + image.tintColor);
            return string.Join(" ", parts);
        }
    }
}
