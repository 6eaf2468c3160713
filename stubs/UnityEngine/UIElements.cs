// Stand-in for Unity's UI Toolkit (UnityEngine.UIElements), not Unity: the element tree, built from a
// UXML file, and its callbacks. Drawing and the mouse are TextScreen's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace UnityEngine.UIElements
{
    public enum DisplayStyle
    {
        Flex, None
    }

    public class Style
    {
        public DisplayStyle display;
    }

    public class EventBase
    {
    }

    public class MouseUpEvent : EventBase
    {
    }

    public delegate void EventCallback<in TEventType>(TEventType evt);

    public class VisualElement
    {
        private readonly List<VisualElement> _children = new List<VisualElement>();
        private readonly List<string> _classes = new List<string>();
        private readonly List<(Delegate callback, Type type, Action<EventBase> call)> _callbacks = new List<(Delegate, Type, Action<EventBase>)>();
        private bool _enabledSelf = true;

        public string name { get; set; }
        public object userData { get; set; }
        public bool visible { get; set; } = true;
        public Style style { get; } = new Style();
        public VisualElement parent { get; private set; }
        public bool enabledInHierarchy => _enabledSelf && (parent == null || parent.enabledInHierarchy);

        public void SetEnabled(bool value) => _enabledSelf = value;
        public IEnumerable<VisualElement> Children() => _children;
        public IEnumerable<string> GetClasses() => _classes;
        public bool ClassListContains(string className) => _classes.Contains(className);

        public void EnableInClassList(string className, bool enable)
        {
            _classes.Remove(className);
            if (enable)
                _classes.Add(className);
        }

        public void Add(VisualElement child)
        {
            child.parent?.Remove(child);
            child.parent = this;
            _children.Add(child);
        }

        public void Remove(VisualElement child)
        {
            _children.Remove(child);
            child.parent = null;
        }

        public void RegisterCallback<TEventType>(EventCallback<TEventType> callback) where TEventType : EventBase
            => _callbacks.Add((callback, typeof(TEventType), evt => callback((TEventType)evt)));

        public void UnregisterCallback<TEventType>(EventCallback<TEventType> callback) where TEventType : EventBase
            => _callbacks.RemoveAll(c => c.callback.Equals(callback));

        public void SendEvent(EventBase evt) => _callbacks.Where(c => c.type == evt.GetType()).ToList().ForEach(c => c.call(evt));

        internal bool HasCallback(Type type) => _callbacks.Any(c => c.type == type);
    }

    public class Label : VisualElement
    {
        public string text { get; set; } = "";
    }

    public class Image : VisualElement
    {
        public Texture image { get; set; }
        public Color tintColor { get; set; }
    }

    /// <summary>
    /// visualTreeAsset is the path of the UXML file, from the program's folder. A disabled document
    /// has no root element, as in Unity; the stand-in keeps its tree for when it is enabled again.
    /// </summary>
    public class UIDocument : MonoBehaviour
    {
        public string visualTreeAsset;
        private VisualElement _root;

        public VisualElement rootVisualElement => !enabled ? null : _root ??= Build(XElement.Load(Path.Combine(AppContext.BaseDirectory, visualTreeAsset)));

        private static VisualElement Build(XElement uxml)
        {
            VisualElement element = uxml.Name.LocalName switch
            {
                "Label" => new Label { text = (string)uxml.Attribute("text") ?? "" },
                "Image" => new Image(),
                _ => new VisualElement()
            };
            element.name = (string)uxml.Attribute("name");
            foreach (var className in ((string)uxml.Attribute("class") ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries))
                element.EnableInClassList(className, true);
            foreach (var child in uxml.Elements())
                element.Add(Build(child));
            return element;
        }
    }

    public class EventSystem : Behaviour
    {
    }
}
