// Stand-in for the Silverlight runtime: the element tree, the UI dispatcher and the XAML loading that
// Utility.Controls uses. Nothing is drawn; a storyboard only keeps its clock state.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public class Application
    {
        private static Application _current;
        private UIElement _rootVisual;

        public Application()
        {
            _current = this;
        }

        public static Application Current
        {
            get { return _current; }
        }

        public UIElement RootVisual
        {
            get { return _rootVisual; }
            set { _rootVisual = value; }
        }

        /// <summary>
        /// Builds the component's elements from the XAML embedded at "/assembly;component/path".
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(new[] { ";component/" }, StringSplitOptions.None);
            using (Stream xaml = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]))
            {
                Build(component, XElement.Load(xaml), (FrameworkElement)component);
            }
        }

        private static void Build(object target, XElement element, FrameworkElement root)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                PropertyInfo property = target.GetType().GetProperty(attribute.Name.LocalName);
                if (attribute.Name == "{http://schemas.microsoft.com/winfx/2006/xaml}Name")
                {
                    root._names[attribute.Value] = target;
                }
                else if (attribute.Name.Namespace == XNamespace.None && property != null)
                {
                    // This is reached only for an unprefixed attribute that names a property. Any
                    // other attribute is skipped without error, whereas Silverlight's XAML parser
                    // throws for an unknown attribute.
                    property.SetValue(target, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(attribute.Value));
                }
            }
            foreach (XElement child in element.Elements())
            {
                string[] name = child.Name.LocalName.Split('.');
                Type type = target.GetType();
                PropertyInfo property = name.Length > 1 ? type.GetProperty(name[1]) : type.GetProperty("Children") ?? type.GetProperty("Content");
                foreach (XElement item in name.Length > 1 ? child.Elements() : new[] { child })
                {
                    // Element types are looked up only by simple name among this assembly's types,
                    // and a name with no match throws from First. Silverlight resolves element
                    // types through the XAML namespace mappings instead.
                    object value = Activator.CreateInstance(typeof(Application).Assembly.GetTypes().First(t => t.Name == item.Name.LocalName));
                    Build(value, item, root);
                    IList list = property.GetValue(target) as IList;
                    if (list != null)
                    {
                        list.Add(value);
                    }
                    else
                    {
                        property.SetValue(target, value);
                    }
                }
            }
        }
    }

    public class DependencyObject
    {
        public Dispatcher Dispatcher
        {
            get { return Dispatcher.UI; }
        }
    }

    public class UIElement : DependencyObject
    {
        private Visibility _visibility;
        private Transform _renderTransform;

        public Visibility Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }

        public Transform RenderTransform
        {
            get { return _renderTransform; }
            set { _renderTransform = value; }
        }
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> _names = new Dictionary<string, object>();
        private readonly List<object> _resources = new List<object>();

        public List<object> Resources
        {
            get { return _resources; }
        }

        public object FindName(string name)
        {
            object element;
            _names.TryGetValue(name, out element);
            return element;
        }
    }
}

namespace System.Windows.Threading
{
    /// <summary>
    /// The one UI dispatcher: actions queued from any thread run in order on a thread of its own.
    /// </summary>
    public sealed class Dispatcher
    {
        internal static readonly Dispatcher UI = new Dispatcher();
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();

        private Dispatcher()
        {
            new Thread(Run) { IsBackground = true }.Start();
        }

        public void BeginInvoke(Action action)
        {
            _queue.Add(action);
        }

        private void Run()
        {
            foreach (Action action in _queue.GetConsumingEnumerable())
            {
                action();
            }
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        private UIElement _content;

        public UIElement Content
        {
            get { return _content; }
            set { _content = value; }
        }
    }

    public class Panel : FrameworkElement
    {
        private readonly List<UIElement> _children = new List<UIElement>();

        public List<UIElement> Children
        {
            get { return _children; }
        }
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class TextBlock : FrameworkElement
    {
        private string _text;

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
    }

    public class Image : FrameworkElement
    {
    }
}

namespace System.Windows.Media
{
    public static class VisualTreeHelper
    {
        public static DependencyObject GetChild(DependencyObject reference, int childIndex)
        {
            Panel panel = reference as Panel;
            return panel != null ? panel.Children[childIndex] : ((UserControl)reference).Content;
        }
    }

    public abstract class Transform : DependencyObject
    {
    }

    public class RotateTransform : Transform
    {
    }
}

namespace System.Windows.Media.Animation
{
    public enum ClockState
    {
        Active,
        Stopped
    }

    public abstract class Timeline : DependencyObject
    {
    }

    public class DoubleAnimation : Timeline
    {
    }

    public class Storyboard : Timeline
    {
        private readonly List<Timeline> _children = new List<Timeline>();
        private ClockState _state = ClockState.Stopped;

        public List<Timeline> Children
        {
            get { return _children; }
        }

        public void Begin()
        {
            _state = ClockState.Active;
        }

        public void Stop()
        {
            _state = ClockState.Stopped;
        }

        public ClockState GetCurrentState()
        {
            return _state;
        }
    }
}
