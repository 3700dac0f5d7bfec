// Stand-in for the Windows Phone SDK (Microsoft.Phone.Controls, Microsoft.Phone.Shell,
// Microsoft.Phone.Info, Microsoft.Devices.Sensors) and for IsolatedStorageSettings: the frame and
// its pages with asynchronous navigation and a back stack, the application service and its life
// cycle events, device facts, the accelerometer, and the application settings saved in the
// app's isolated store.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Newtonsoft.Json;

namespace Microsoft.Phone.Controls
{
    public enum PageOrientation
    {
        /// <summary>
        /// Only the two landscape values exist here. The real enum also has None, Portrait,
        /// Landscape, PortraitUp and PortraitDown, and gives these two the same numbers, 18 and 34.
        /// </summary>
        LandscapeLeft = 18, LandscapeRight = 34
    }

    public class OrientationChangedEventArgs : EventArgs
    {
        public OrientationChangedEventArgs(PageOrientation orientation) { Orientation = orientation; }
        public PageOrientation Orientation { get; private set; }
    }

    public class ObscuredEventArgs : EventArgs
    {
    }

    public class PhoneApplicationPage : UserControl
    {
        public PhoneApplicationPage() { Orientation = PageOrientation.LandscapeLeft; }

        public PageOrientation Orientation { get; set; }
        public NavigationService NavigationService { get; internal set; }

        protected virtual void OnNavigatedTo(NavigationEventArgs e) { }
        protected virtual void OnNavigatedFrom(NavigationEventArgs e) { }
        protected virtual void OnOrientationChanged(OrientationChangedEventArgs e) { }
        protected virtual void OnBackKeyPress(CancelEventArgs e) { }

        internal void NavigatedTo(NavigationEventArgs e) { OnNavigatedTo(e); }
        internal void NavigatedFrom(NavigationEventArgs e) { OnNavigatedFrom(e); }
        internal void BackKeyPress(CancelEventArgs e) { OnBackKeyPress(e); }

        internal void OrientationChanged(PageOrientation orientation)
        {
            Orientation = orientation;
            OnOrientationChanged(new OrientationChangedEventArgs(orientation));
        }
    }

    /// <summary>
    /// Navigation is asynchronous: Navigate and GoBack queue the change on the dispatcher and
    /// refuse a second one while one is pending.
    /// </summary>
    public class PhoneApplicationFrame : ContentControl
    {
        /// <summary>
        /// The frame the phone shows: the last one created.
        /// </summary>
        internal static PhoneApplicationFrame Created;

        private readonly List<JournalEntry> backStack = new List<JournalEntry>();
        private bool pending;

        public PhoneApplicationFrame() { Created = this; }

        public event NavigatedEventHandler Navigated;
        public event NavigationFailedEventHandler NavigationFailed;
        public event EventHandler<ObscuredEventArgs> Obscured;

        public Uri CurrentSource { get; private set; }
        public bool CanGoBack { get { return backStack.Count > 0; } }

        /// <summary>
        /// Newest entry first.
        /// </summary>
        public IEnumerable<JournalEntry> BackStack { get { return Enumerable.Reverse(backStack).ToList(); } }

        public bool Navigate(Uri source)
        {
            if (pending) return false;
            pending = true;
            Deployment.Current.Dispatcher.BeginInvoke(() => complete(source, null, NavigationMode.New));
            return true;
        }

        public void GoBack()
        {
            if (backStack.Count == 0) throw new InvalidOperationException("The back stack is empty.");
            if (pending) return;
            pending = true;
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                JournalEntry entry = backStack[backStack.Count - 1];
                backStack.RemoveAt(backStack.Count - 1);
                complete(entry.Source, (PhoneApplicationPage)entry.Page, NavigationMode.Back);
            });
        }

        public JournalEntry RemoveBackEntry()
        {
            if (backStack.Count == 0) return null;
            JournalEntry entry = backStack[backStack.Count - 1];
            backStack.RemoveAt(backStack.Count - 1);
            return entry;
        }

        private void complete(Uri source, PhoneApplicationPage page, NavigationMode mode)
        {
            pending = false;
            PhoneApplicationPage current = Content as PhoneApplicationPage;
            try
            {
                if (current != null)
                {
                    if (mode == NavigationMode.New) backStack.Add(new JournalEntry(CurrentSource, current));
                    current.NavigatedFrom(new NavigationEventArgs { NavigationMode = mode });
                }
                if (page == null) page = createPage(source);
            }
            catch (Exception)
            {
                // Handlers cannot mark the failure as handled here, because the exception is
                // always rethrown after them.
                if (NavigationFailed != null) NavigationFailed(this, new NavigationFailedEventArgs());
                throw;
            }
            page.NavigationService = new NavigationService(this);
            CurrentSource = source;
            Content = page;
            Stubs.Phone.WriteLine("page: " + source);
            // These args keep the default NavigationMode.New, so a page that GoBack brings back is
            // told New in OnNavigatedTo. The real frame reports Back in that case.
            NavigationEventArgs args = new NavigationEventArgs();
            if (Navigated != null) Navigated(this, args);
            page.NavigatedTo(args);
            // The size is fixed at 800 by 480 in either orientation, where the real frame takes
            // its measured size. LayoutUpdated is raised only once, here, rather than after each
            // layout pass.
            page.ActualWidth = ActualWidth = 800;
            page.ActualHeight = ActualHeight = 480;
            page.RaiseLayoutUpdated();
        }

        /// <summary>
        /// The page type is the x:Class of the view the address names.
        /// </summary>
        private static PhoneApplicationPage createPage(Uri source)
        {
            Assembly assembly = Application.Current.GetType().Assembly;
            string className = XamlLoader.ClassOf(assembly, source.OriginalString);
            Type type = assembly.GetType(className, true);
            try
            {
                return (PhoneApplicationPage)Activator.CreateInstance(type);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        internal void RaiseObscured()
        {
            if (Obscured != null) Obscured(this, new ObscuredEventArgs());
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode { Disabled }

    public class LaunchingEventArgs : EventArgs { }

    public class ActivatedEventArgs : EventArgs { }

    public class DeactivatedEventArgs : EventArgs { }

    public class ClosingEventArgs : EventArgs { }

    public class PhoneApplicationService : IApplicationService
    {
        public static PhoneApplicationService Current { get; private set; }

        public PhoneApplicationService() { Current = this; }

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;

        void IApplicationService.StartService(ApplicationServiceContext context) { Current = this; }
        void IApplicationService.StopService() { }

        internal void RaiseLaunching() { if (Launching != null) Launching(this, new LaunchingEventArgs()); }
        internal void RaiseActivated() { if (Activated != null) Activated(this, new ActivatedEventArgs()); }
        internal void RaiseDeactivated() { if (Deactivated != null) Deactivated(this, new DeactivatedEventArgs()); }
        internal void RaiseClosing() { if (Closing != null) Closing(this, new ClosingEventArgs()); }
    }
}

namespace Microsoft.Phone.Info
{
    public static class DeviceStatus
    {
        /// <summary>
        /// These are fixed device facts in place of the handset's own.
        /// </summary>
        public static string DeviceName { get { return "Stand-in phone"; } }
        public static string DeviceManufacturer { get { return "Stand-in"; } }
        public static string DeviceFirmwareVersion { get { return "0.0"; } }
        public static string DeviceHardwareVersion { get { return "0.0"; } }
        /// <summary>
        /// The memory figures come from the host process's working set and the GC's available
        /// memory, not from the phone's per-app limit.
        /// </summary>
        public static long ApplicationCurrentMemoryUsage { get { return System.Diagnostics.Process.GetCurrentProcess().WorkingSet64; } }
        public static long ApplicationMemoryUsageLimit { get { return GC.GetGCMemoryInfo().TotalAvailableMemoryBytes; } }
    }
}

namespace Microsoft.Devices.Sensors
{
    public class AccelerometerFailedException : Exception { }

    public class AccelerometerReadingEventArgs : EventArgs
    {
        /// <summary>
        /// Only Y is carried here; the real reading also has X, Z and a timestamp.
        /// </summary>
        public AccelerometerReadingEventArgs(double y) { Y = y; }
        public double Y { get; private set; }
    }

    /// <summary>
    /// Started sensors receive the phone's tilt readings, the current one first.
    /// </summary>
    public class Accelerometer
    {
        internal static readonly List<Accelerometer> Started = new List<Accelerometer>();
        internal static AccelerometerReadingEventArgs Reading = new AccelerometerReadingEventArgs(0);

        public event EventHandler<AccelerometerReadingEventArgs> ReadingChanged;

        public void Start()
        {
            if (Started.Contains(this)) return;
            Started.Add(this);
            // A newly started sensor gets the current reading through the dispatcher, so on the UI
            // thread. Later readings come only from the phone's tilt command, and Start never
            // throws AccelerometerFailedException. The real sensor reports on its own thread at
            // its own rate.
            Deployment.Current.Dispatcher.BeginInvoke(() => { if (Started.Contains(this)) Raise(Reading); });
        }

        public void Stop() { Started.Remove(this); }

        internal void Raise(AccelerometerReadingEventArgs e)
        {
            if (ReadingChanged != null) ReadingChanged(this, e);
        }
    }
}

namespace System.IO.IsolatedStorage
{
    /// <summary>
    /// The application settings: a dictionary saved as a file in the app's isolated store, each
    /// value with its type so that it comes back as it went in.
    /// </summary>
    public class IsolatedStorageSettings
    {
        private const string FileName = "__ApplicationSettings";
        private static IsolatedStorageSettings applicationSettings;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static IsolatedStorageSettings ApplicationSettings
        {
            get
            {
                if (applicationSettings == null) applicationSettings = load();
                return applicationSettings;
            }
        }

        /// <summary>
        /// Forgets the loaded settings, so the next use reads the store again.
        /// </summary>
        internal static void Reset() { applicationSettings = null; }

        public bool Contains(string key) { return values.ContainsKey(key); }

        public object this[string key]
        {
            get
            {
                object value;
                if (!values.TryGetValue(key, out value)) throw new KeyNotFoundException(key);
                return value;
            }
            set { values[key] = value; }
        }

        public void Add(string key, object value) { values.Add(key, value); }

        public void Save()
        {
            Dictionary<string, string[]> stored = new Dictionary<string, string[]>();
            foreach (KeyValuePair<string, object> pair in values)
                stored[pair.Key] = new[] { pair.Value.GetType().AssemblyQualifiedName, JsonConvert.SerializeObject(pair.Value) };
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream(FileName, FileMode.Create, store))
            using (StreamWriter writer = new StreamWriter(stream))
                writer.Write(JsonConvert.SerializeObject(stored));
        }

        private static IsolatedStorageSettings load()
        {
            IsolatedStorageSettings settings = new IsolatedStorageSettings();
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (!store.FileExists(FileName)) return settings;
                using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream(FileName, FileMode.Open, store))
                using (StreamReader reader = new StreamReader(stream))
                {
                    Dictionary<string, string[]> stored = JsonConvert.DeserializeObject<Dictionary<string, string[]>>(reader.ReadToEnd());
                    foreach (KeyValuePair<string, string[]> pair in stored)
                        settings.values[pair.Key] = JsonConvert.DeserializeObject(pair.Value[1], Type.GetType(pair.Value[0], true));
                }
            }
            return settings;
        }
    }
}
