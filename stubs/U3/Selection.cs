// Replacement of the U3 library (D3-style selections over UI Toolkit elements), written from this
// project's calls alone.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UIElements;

namespace U3
{
    public static class Selections
    {
        /// <summary>
        /// The callback each element holds for each event type, so that a later OnEvent replaces it.
        /// </summary>
        internal static readonly Dictionary<(VisualElement, Type), Delegate> Callbacks = new Dictionary<(VisualElement, Type), Delegate>();

        public static Selection<VisualElement, object, object> Find(this VisualElement root, string name) => root.Find<VisualElement>(name);

        /// <summary>
        /// The descendants, the root included, with that name and type.
        /// </summary>
        public static Selection<T, object, object> Find<T>(this VisualElement root, string name) where T : VisualElement
            => Selection<T, object, object>.Of(null, Descendants(root).OfType<T>().Where(e => e.name == name));

        private static IEnumerable<VisualElement> Descendants(VisualElement element) => element.Children().SelectMany(Descendants).Prepend(element);
    }

    /// <summary>
    /// Elements in groups, one group a parent, each element bound to a datum kept in its userData.
    /// </summary>
    public class Selection<TElement, TDatum, TParentDatum> where TElement : VisualElement
    {
        private class Group
        {
            public VisualElement Parent;
            /// <summary>
            /// Null where a datum waits for Join to create its element.
            /// </summary>
            public readonly List<TElement> Elements = new List<TElement>();
            public readonly List<TDatum> Data = new List<TDatum>();
            public readonly List<TElement> Exit = new List<TElement>();
        }

        private readonly List<Group> _groups = new List<Group>();

        internal static Selection<TElement, TDatum, TParentDatum> Of(VisualElement parent, IEnumerable<TElement> elements)
        {
            var group = new Group { Parent = parent };
            foreach (var element in elements)
            {
                group.Elements.Add(element);
                group.Data.Add((TDatum)element.userData);
            }
            var selection = new Selection<TElement, TDatum, TParentDatum>();
            selection._groups.Add(group);
            return selection;
        }

        private static IEnumerable<(TElement element, TDatum datum, int index)> Each(Group group)
            => group.Elements.Select((e, i) => (e, group.Data[i], i)).Where(x => x.e != null);

        private IEnumerable<(TElement element, TDatum datum, int index)> Each() => _groups.SelectMany(Each);

        /// <summary>
        /// The children of type T of each selected element, a group a parent.
        /// </summary>
        public Selection<T, object, TDatum> SelectAll<T>() where T : VisualElement
        {
            var selection = new Selection<T, object, TDatum>();
            foreach (var (element, _, _) in Each())
                selection._groups.AddRange(Selection<T, object, TDatum>.Of(element, element.Children().OfType<T>())._groups);
            return selection;
        }

        /// <summary>
        /// Joins by datum: an element bound to a datum in data keeps it; data left over wait for Join,
        /// elements left over are to be removed.
        /// </summary>
        public Selection<TElement, TNewDatum, TParentDatum> Bind<TNewDatum>(IEnumerable<TNewDatum> data)
        {
            var selection = new Selection<TElement, TNewDatum, TParentDatum>();
            foreach (var group in _groups)
            {
                var free = group.Elements.Where(e => e != null).ToList();
                var bound = new Selection<TElement, TNewDatum, TParentDatum>.Group { Parent = group.Parent };
                foreach (var datum in data)
                {
                    var element = free.FirstOrDefault(e => Equals(e.userData, datum));
                    free.Remove(element);
                    bound.Elements.Add(element);
                    bound.Data.Add(datum);
                }
                bound.Exit.AddRange(free);
                selection._groups.Add(bound);
            }
            return selection;
        }

        /// <summary>
        /// Creates a T for each datum left over by Bind, removes the elements left over, and selects all
        /// bound elements.
        /// </summary>
        public Selection<TElement, TDatum, TParentDatum> Join<T>() where T : TElement, new()
        {
            foreach (var group in _groups)
            {
                for (int i = 0; i < group.Elements.Count; i++)
                {
                    if (group.Elements[i] != null)
                        continue;
                    group.Elements[i] = new T { userData = group.Data[i] };
                    group.Parent.Add(group.Elements[i]);
                }
                group.Exit.ForEach(e => e.parent?.Remove(e));
                group.Exit.Clear();
            }
            return this;
        }

        /// <summary>
        /// Each element's one child of type T with that class (and name, when given), created when
        /// missing, bound to the element's datum.
        /// </summary>
        public Selection<T, TDatum, TParentDatum> ForwardSingleData<T>(string name, string className) where T : VisualElement, new()
        {
            var selection = new Selection<T, TDatum, TParentDatum>();
            foreach (var group in _groups)
            {
                var forwarded = new Selection<T, TDatum, TParentDatum>.Group { Parent = group.Parent };
                foreach (var (element, datum, _) in Each(group))
                {
                    var child = element.Children().OfType<T>().FirstOrDefault(c => c.ClassListContains(className) && (name == null || c.name == name));
                    if (child == null)
                    {
                        child = new T { name = name };
                        child.EnableInClassList(className, true);
                        element.Add(child);
                    }
                    child.userData = datum;
                    forwarded.Elements.Add(child);
                    forwarded.Data.Add(datum);
                }
                selection._groups.Add(forwarded);
            }
            return selection;
        }

        /// <summary>
        /// Reorders the elements in their parent as their data stand in order.
        /// </summary>
        public Selection<TElement, TDatum, TParentDatum> FragileOrder(IEnumerable<TDatum> order)
        {
            var ordered = order.ToList();
            foreach (var (element, _, _) in Each().OrderBy(x => ordered.IndexOf(x.datum)).ToList())
            {
                var parent = element.parent;
                parent.Remove(element);
                parent.Add(element);
            }
            return this;
        }

        public Selection<TElement, TDatum, TParentDatum> Call(Action<TElement, TDatum, int> action)
        {
            foreach (var (element, datum, index) in Each().ToList())
                action(element, datum, index);
            return this;
        }

        public Selection<TElement, TDatum, TParentDatum> Classed(string className, bool value) => Classed(className, (e, d) => value);
        public Selection<TElement, TDatum, TParentDatum> Classed(string className, Func<TElement, TDatum, bool> value)
            => Call((e, d, i) => e.EnableInClassList(className, value(e, d)));

        public Selection<TElement, TDatum, TParentDatum> Label(string text) => Label((e, d) => text);
        public Selection<TElement, TDatum, TParentDatum> Label(Func<TElement, TDatum, string> text)
            => Call((e, d, i) => (e as Label).text = text(e, d));

        public Selection<TElement, TDatum, TParentDatum> Texture(Texture texture) => Texture((e, d) => texture);
        public Selection<TElement, TDatum, TParentDatum> Texture(Func<TElement, TDatum, Texture> texture)
            => Call((e, d, i) => (e as Image).image = texture(e, d));

        public Selection<TElement, TDatum, TParentDatum> SetEnabled(bool value) => Call((e, d, i) => e.SetEnabled(value));

        public Selection<TElement, TDatum, TParentDatum> SetVisibleAndEnabled(bool value) => Call((e, d, i) =>
        {
            e.visible = value;
            e.SetEnabled(value);
        });

        /// <summary>
        /// One callback an element and event type: a later call replaces the earlier one.
        /// </summary>
        public Selection<TElement, TDatum, TParentDatum> OnEvent<TEvent>(Action<TElement, TDatum, int, TEvent> callback) where TEvent : EventBase
            => Call((e, d, i) =>
            {
                var key = (e, typeof(TEvent));
                if (Selections.Callbacks.TryGetValue(key, out var earlier))
                    e.UnregisterCallback((EventCallback<TEvent>)earlier);
                EventCallback<TEvent> call = evt => callback(e, d, i, evt);
                Selections.Callbacks[key] = call;
                e.RegisterCallback(call);
            });
    }
}
