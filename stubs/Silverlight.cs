// Stand-in for the Silverlight for Windows Phone runtime (System.Windows and its sub-namespaces):
// the application object, dependency properties, the element tree, the controls the views use,
// storyboards, navigation types and the dispatcher. Only what the game calls; the phone (Phone.cs)
// drives the dispatcher, timers and storyboards.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Threading;

namespace System.Windows
{
    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception e) { ExceptionObject = e; }
        public Exception ExceptionObject { get; private set; }
        public bool Handled { get; set; }
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }

    public class SilverlightHost
    {
        private readonly Settings settings = new Settings();
        public Settings Settings { get { return settings; } }
    }

    public class ApplicationServiceContext
    {
    }

    public interface IApplicationService
    {
        void StartService(ApplicationServiceContext context);
        void StopService();
    }

    public class Application
    {
        public static Application Current { get; private set; }

        private readonly List<object> lifetimeObjects = new List<object>();
        private readonly SilverlightHost host = new SilverlightHost();

        public Application()
        {
            Current = this;
        }

        public UIElement RootVisual { get; set; }
        public IList ApplicationLifetimeObjects { get { return lifetimeObjects; } }
        public SilverlightHost Host { get { return host; } }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// Offers an exception to the app; true when a handler marked it handled.
        /// </summary>
        internal bool RaiseUnhandledException(Exception e)
        {
            ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs(e);
            if (UnhandledException != null) UnhandledException(this, args);
            return args.Handled;
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load(component, resourceLocator);
        }
    }

    public class Deployment
    {
        private static readonly Deployment current = new Deployment();
        private readonly Dispatcher dispatcher = new Dispatcher();
        public static Deployment Current { get { return current; } }
        public Dispatcher Dispatcher { get { return dispatcher; } }
    }

    public enum Visibility { Visible, Collapsed }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedPropertyChangedEventArgs<T> : RoutedEventArgs
    {
        public RoutedPropertyChangedEventArgs(T newValue) { NewValue = newValue; }
        public T NewValue { get; private set; }
    }

    public delegate void RoutedPropertyChangedEventHandler<T>(object sender, RoutedPropertyChangedEventArgs<T> e);

    public class DependencyPropertyChangedEventArgs : EventArgs
    {
    }

    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

    public class PropertyMetadata
    {
        public PropertyMetadata(object defaultValue) : this(defaultValue, null) { }
        public PropertyMetadata(object defaultValue, PropertyChangedCallback callback)
        {
            DefaultValue = defaultValue; PropertyChangedCallback = callback;
        }
        public object DefaultValue { get; private set; }
        public PropertyChangedCallback PropertyChangedCallback { get; private set; }
    }

    public class DependencyProperty
    {
        private static readonly Dictionary<string, DependencyProperty> registered = new Dictionary<string, DependencyProperty>();

        private DependencyProperty(PropertyMetadata metadata)
        {
            Metadata = metadata ?? new PropertyMetadata(null);
        }

        internal PropertyMetadata Metadata { get; private set; }

        /// <summary>
        /// As the real runtime does, a name can be registered only once for the same owner type.
        /// </summary>
        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
        {
            string key = ownerType.FullName + "." + name;
            lock (registered)
            {
                if (registered.ContainsKey(key))
                    throw new ArgumentException("A property named '" + name + "' is already registered for " + ownerType.FullName);
                DependencyProperty property = new DependencyProperty(typeMetadata);
                registered[key] = property;
                return property;
            }
        }
    }

    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public object GetValue(DependencyProperty dp)
        {
            object value;
            return values.TryGetValue(dp, out value) ? value : dp.Metadata.DefaultValue;
        }

        public void SetValue(DependencyProperty dp, object value)
        {
            object old = GetValue(dp);
            values[dp] = value;
            // The callback gets empty args, without the OldValue, NewValue and Property that the
            // real DependencyPropertyChangedEventArgs carries.
            if (!Equals(old, value) && dp.Metadata.PropertyChangedCallback != null)
                dp.Metadata.PropertyChangedCallback(this, new DependencyPropertyChangedEventArgs());
        }
    }

    public class UIElement : DependencyObject
    {
        public UIElement()
        {
            Visibility = Visibility.Visible;
            Opacity = 1.0;
            IsHitTestVisible = true;
        }

        public Visibility Visibility { get; set; }
        public double Opacity { get; set; }
        public bool IsHitTestVisible { get; set; }
    }

    public class FrameworkElement : UIElement
    {
        /// <summary>
        /// The names of a loaded view, held by the view's root element.
        /// </summary>
        internal Dictionary<string, object> NameScope;

        public string Name { get; set; }
        public double ActualWidth { get; internal set; }
        public double ActualHeight { get; internal set; }
        public FrameworkElement Parent { get; internal set; }
        public Dictionary<object, object> Resources { get; } = new Dictionary<object, object>();

        public event EventHandler LayoutUpdated;

        /// <summary>
        /// Makes this the parent of a child element.
        /// </summary>
        internal void Adopt(object child)
        {
            FrameworkElement e = child as FrameworkElement;
            if (e != null) e.Parent = this;
        }

        internal void RaiseLayoutUpdated()
        {
            if (LayoutUpdated != null) LayoutUpdated(this, EventArgs.Empty);
        }

        /// <summary>
        /// Looks the name up in the nearest view that holds a name scope.
        /// </summary>
        public object FindName(string name)
        {
            for (FrameworkElement e = this; e != null; e = e.Parent)
            {
                object found;
                if (e.NameScope != null)
                    return e.NameScope.TryGetValue(name, out found) ? found : null;
            }
            return null;
        }
    }

    public static class VisualStateManager
    {
        public static bool GoToState(System.Windows.Controls.Control control, string stateName, bool useTransitions)
        {
            // This only records the name and returns true. No storyboard of the state runs, and an
            // unknown state name is not refused, whereas the real manager returns false for it.
            control.VisualState = stateName;
            return true;
        }
    }
}

namespace System.Windows.Threading
{
    /// <summary>
    /// A queue of work for the UI thread; the phone runs it.
    /// </summary>
    public class Dispatcher
    {
        private readonly Queue<Action> queue = new Queue<Action>();

        /// <summary>
        /// Unlike the real dispatcher, queued work runs only when the phone calls RunQueued, on the
        /// phone's thread, and no DispatcherOperation is returned.
        /// </summary>
        public void BeginInvoke(Action a)
        {
            lock (queue) queue.Enqueue(a);
        }

        /// <summary>
        /// Runs the queued work, work queued meanwhile included; returns how much ran.
        /// </summary>
        internal int RunQueued()
        {
            int ran = 0;
            while (true)
            {
                Action a;
                lock (queue)
                {
                    if (queue.Count == 0) return ran;
                    a = queue.Dequeue();
                }
                ran++;
                a();
            }
        }

        internal void Clear()
        {
            lock (queue) queue.Clear();
        }
    }

    public class DispatcherTimer
    {
        internal static readonly List<DispatcherTimer> Started = new List<DispatcherTimer>();
        internal long NextDue;

        public TimeSpan Interval { get; set; }
        public bool IsEnabled { get; private set; }
        public event EventHandler Tick;

        public void Start()
        {
            if (IsEnabled) return;
            IsEnabled = true;
            // The timer runs on the simulated PhoneClock, not on real time, so it ticks only as
            // runFrame advances the clock, at most once a frame.
            NextDue = Stubs.PhoneClock.Now + (long)Interval.TotalMilliseconds;
            Started.Add(this);
        }

        public void Stop()
        {
            IsEnabled = false;
            Started.Remove(this);
        }

        internal void RaiseTick()
        {
            // The next tick is counted from this tick and is at least 1 ms later, so a zero
            // Interval ticks once a frame. Example: Interval 100 started at 0 is due at 100; it
            // ticks in the frame where Now reaches 132, and the next tick is due at 232.
            NextDue = Stubs.PhoneClock.Now + Math.Max(1, (long)Interval.TotalMilliseconds);
            if (Tick != null) Tick(this, EventArgs.Empty);
        }
    }
}

namespace System.Windows.Media
{
    public class ImageSource
    {
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : System.Windows.Media.ImageSource
    {
        public BitmapImage(Uri uriSource) { UriSource = uriSource; }
        public Uri UriSource { get; set; }
    }
}

namespace System.Windows.Media.Animation
{
    public class Timeline : DependencyObject
    {
        public TimeSpan? Duration { get; set; }
        public event EventHandler Completed;

        internal void RaiseCompleted()
        {
            if (Completed != null) Completed(this, EventArgs.Empty);
        }
    }

    public class DoubleAnimation : Timeline
    {
    }

    /// <summary>
    /// Runs for its Duration (one frame when none is set) on the phone's clock, then raises
    /// Completed on its children and on itself.
    /// </summary>
    public class Storyboard : Timeline
    {
        internal static readonly List<Storyboard> Running = new List<Storyboard>();
        internal long EndsAt;

        public List<Timeline> Children { get; } = new List<Timeline>();

        /// <summary>
        /// Nothing is animated here, so target properties keep their values. The storyboard only
        /// waits for its length, then raises Completed. That length is the longest of its own and
        /// its children's Durations, and at least one 33 ms frame.
        /// </summary>
        public void Begin()
        {
            long length = 0;
            if (Duration.HasValue) length = (long)Duration.Value.TotalMilliseconds;
            foreach (Timeline t in Children)
                if (t.Duration.HasValue) length = Math.Max(length, (long)t.Duration.Value.TotalMilliseconds);
            EndsAt = Stubs.PhoneClock.Now + Math.Max(length, Stubs.PhoneClock.FrameMs);
            if (!Running.Contains(this)) Running.Add(this);
        }

        internal void Complete()
        {
            Running.Remove(this);
            foreach (Timeline t in Children) t.RaiseCompleted();
            RaiseCompleted();
        }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public Control() { IsEnabled = true; }
        public bool IsEnabled { get; set; }

        /// <summary>
        /// The last state VisualStateManager.GoToState moved the control to.
        /// </summary>
        public string VisualState { get; internal set; }
    }

    public class ContentControl : Control
    {
        private object content;
        public object Content
        {
            get { return content; }
            set { content = value; Adopt(value); }
        }
    }

    public class UserControl : Control
    {
        private UIElement content;
        public UIElement Content
        {
            get { return content; }
            set { content = value; Adopt(value); }
        }
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel { }

    public class StackPanel : Panel { }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class Image : FrameworkElement
    {
        public System.Windows.Media.ImageSource Source { get; set; }
    }

    public class Button : System.Windows.Controls.Primitives.ButtonBase { }

    public class CheckBox : System.Windows.Controls.Primitives.ToggleButton { }

    public class Slider : Control
    {
        private double value;
        public double Minimum { get; set; }
        public double Maximum { get; set; }

        /// <summary>
        /// Clamped to Minimum..Maximum; a change raises ValueChanged.
        /// </summary>
        public double Value
        {
            get { return value; }
            set
            {
                double v = Math.Max(Minimum, Math.Min(Maximum, value));
                double old = this.value;
                this.value = v;
                if (old != v && ValueChanged != null)
                    ValueChanged(this, new RoutedPropertyChangedEventArgs<double>(v));
            }
        }

        public event RoutedPropertyChangedEventHandler<double> ValueChanged;
    }
}

namespace System.Windows.Controls.Primitives
{
    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;

        /// <summary>
        /// Click is raised even on a disabled button; Phone.tap checks for that before calling
        /// this. A real disabled button takes no click.
        /// </summary>
        internal virtual void OnClick()
        {
            if (Click != null) Click(this, new RoutedEventArgs());
        }
    }

    public class ToggleButton : ButtonBase
    {
        public ToggleButton() { IsChecked = false; }
        public bool? IsChecked { get; set; }

        internal override void OnClick()
        {
            IsChecked = !(IsChecked == true);
            base.OnClick();
        }
    }

    /// <summary>
    /// Shows its Child above the page while open.
    /// </summary>
    public class Popup : FrameworkElement
    {
        internal static readonly List<Popup> Open = new List<Popup>();
        private UIElement child;
        private bool isOpen;

        public UIElement Child
        {
            get { return child; }
            set { child = value; Adopt(value); }
        }

        public bool IsOpen
        {
            get { return isOpen; }
            set
            {
                isOpen = value;
                lock (Open)
                {
                    Open.Remove(this);
                    if (value) Open.Add(this);
                }
            }
        }
    }
}

namespace System.Windows.Navigation
{
    public enum NavigationMode { New, Back }

    public class NavigationEventArgs : EventArgs
    {
        /// <summary>
        /// Only the mode is carried here; the real args also give Uri and Content.
        /// </summary>
        public NavigationMode NavigationMode { get; internal set; }
    }

    public delegate void NavigatedEventHandler(object sender, NavigationEventArgs e);

    /// <summary>
    /// These args are empty here; the real ones carry Exception, Uri and Handled.
    /// </summary>
    public class NavigationFailedEventArgs : EventArgs
    {
    }

    public delegate void NavigationFailedEventHandler(object sender, NavigationFailedEventArgs e);

    public class JournalEntry
    {
        internal JournalEntry(Uri source, object page) { Source = source; Page = page; }
        public Uri Source { get; private set; }
        internal object Page { get; private set; }
    }

    /// <summary>
    /// The page's view of its frame.
    /// </summary>
    public class NavigationService
    {
        private readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame) { this.frame = frame; }

        public bool Navigate(Uri source) { return frame.Navigate(source); }
        public void GoBack() { frame.GoBack(); }
        public IEnumerable<JournalEntry> BackStack { get { return frame.BackStack; } }
        public JournalEntry RemoveBackEntry() { return frame.RemoveBackEntry(); }
    }
}
