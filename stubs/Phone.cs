// Stand-in for the phone itself: it starts an app, runs its clock in frames of 33 ms (dispatcher
// work, game timers, dispatcher timers, storyboards, sounds) and takes typed commands for the
// screen, the keys, the sensors and the life cycle. See README.md for the commands.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Microsoft.Devices.Sensors;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace Stubs
{
    public static class PhoneClock
    {
        public const int FrameMs = 33;

        /// <summary>
        /// Milliseconds since the phone started the app.
        /// </summary>
        public static long Now { get; internal set; }
    }

    public class Phone
    {
        private static TextWriter output = Console.Out;
        private static readonly object outputLock = new object();

        private Application app;
        private PhoneApplicationFrame frame;

        /// <summary>
        /// Set when the app has closed or crashed; the phone takes no more commands.
        /// </summary>
        public bool Ended { get; private set; }
        public int ExitCode { get; private set; }

        public Phone(TextWriter output)
        {
            Phone.output = output;
        }

        public static void WriteLine(string line)
        {
            lock (outputLock) output.WriteLine(line);
        }

        /// <summary>
        /// Starts the app: its lifetime services, Launching, then the start page.
        /// </summary>
        public void Start(Func<Application> createApp, string startPage)
        {
            reset();
            guard(() =>
            {
                app = createApp();
                frame = PhoneApplicationFrame.Created;
                foreach (IApplicationService service in app.ApplicationLifetimeObjects.OfType<IApplicationService>())
                    service.StartService(new ApplicationServiceContext());
                if (PhoneApplicationService.Current != null) PhoneApplicationService.Current.RaiseLaunching();
                frame.Navigate(new Uri(startPage, UriKind.Relative));
            });
            settle();
        }

        /// <summary>
        /// Reads commands, one a line, until the input ends, a quit, or the app ends.
        /// </summary>
        public int Run(TextReader input)
        {
            string line;
            while (!Ended && (line = input.ReadLine()) != null)
            {
                if (line.Trim() == "quit") break;
                Execute(line);
            }
            return ExitCode;
        }

        public void Execute(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || Ended) return;
            switch (words[0])
            {
                case "show": settle(); if (!Ended) show(); return;
                case "tap": guard(() => tap(words[1])); break;
                case "slide": guard(() => slide(words[1], double.Parse(words[2], CultureInfo.InvariantCulture))); break;
                case "touch": TouchPanel.Touch(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)); break;
                case "release": TouchPanel.Release(); break;
                case "tilt":
                    Accelerometer.Reading = new AccelerometerReadingEventArgs(double.Parse(words[1], CultureInfo.InvariantCulture));
                    guard(() =>
                    {
                        foreach (Accelerometer a in Accelerometer.Started.ToList()) a.Raise(Accelerometer.Reading);
                    });
                    break;
                case "wait":
                    int frames = (int.Parse(words[1], CultureInfo.InvariantCulture) + PhoneClock.FrameMs - 1) / PhoneClock.FrameMs;
                    for (int i = 0; i < frames && !Ended; i++) runFrame();
                    break;
                case "back": guard(back); break;
                case "rotate":
                    PageOrientation orientation = words[1] == "right" ? PageOrientation.LandscapeRight : PageOrientation.LandscapeLeft;
                    guard(() => currentPage().OrientationChanged(orientation));
                    break;
                case "lock": guard(() => frame.RaiseObscured()); break;
                case "leave":
                    guard(() =>
                    {
                        PhoneApplicationService.Current.RaiseDeactivated();
                        currentPage().NavigatedFrom(new System.Windows.Navigation.NavigationEventArgs());
                    });
                    break;
                case "return":
                    guard(() =>
                    {
                        PhoneApplicationService.Current.RaiseActivated();
                        currentPage().NavigatedTo(new System.Windows.Navigation.NavigationEventArgs());
                    });
                    break;
                case "music": MediaPlayer.SetOtherAppPlaying(words[1] == "on"); break;
                default: WriteLine("unknown command: " + words[0]); break;
            }
            settle();
        }

        private PhoneApplicationPage currentPage()
        {
            return (PhoneApplicationPage)frame.Content;
        }

        private void reset()
        {
            PhoneClock.Now = 0;
            Deployment.Current.Dispatcher.Clear();
            GameTimer.Started.Clear();
            DispatcherTimer.Started.Clear();
            Storyboard.Running.Clear();
            lock (Popup.Open) Popup.Open.Clear();
            Accelerometer.Started.Clear();
            Accelerometer.Reading = new AccelerometerReadingEventArgs(0);
            lock (SoundEffectInstance.Playing) SoundEffectInstance.Playing.Clear();
            System.IO.IsolatedStorage.IsolatedStorageSettings.Reset();
            MediaPlayer.Reset();
            TouchPanel.Reset();
        }

        /// <summary>
        /// Runs queued dispatcher work, waiting briefly for work that background threads queue.
        /// </summary>
        private void settle()
        {
            for (int idle = 0; idle < 4 && !Ended; )
            {
                int ran = 0;
                guard(() => ran = Deployment.Current.Dispatcher.RunQueued());
                if (ran > 0) { idle = 0; continue; }
                idle++;
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// One frame of the clock.
        /// </summary>
        private void runFrame()
        {
            TouchPanel.NextFrame();
            guard(() => Deployment.Current.Dispatcher.RunQueued());
            GraphicsDevice.NextFrame();
            // Each GameTimer frame is told that exactly 33 ms have passed, however long the frame
            // really took, because time here is the simulated PhoneClock and not the wall clock.
            TimeSpan elapsed = TimeSpan.FromMilliseconds(PhoneClock.FrameMs);
            foreach (GameTimer t in GameTimer.Started.ToList())
                if (!Ended) guard(() => t.RaiseFrame(elapsed));
            PhoneClock.Now += PhoneClock.FrameMs;
            foreach (DispatcherTimer t in DispatcherTimer.Started.ToList())
                if (!Ended && t.IsEnabled && t.NextDue <= PhoneClock.Now) guard(t.RaiseTick);
            foreach (Storyboard s in Storyboard.Running.ToList())
                if (!Ended && s.EndsAt <= PhoneClock.Now) guard(s.Complete);
            guard(SoundEffectInstance.StopFinished);
        }

        private void back()
        {
            CancelEventArgs e = new CancelEventArgs();
            currentPage().BackKeyPress(e);
            if (e.Cancel) return;
            if (frame.CanGoBack) { frame.GoBack(); return; }
            PhoneApplicationService.Current.RaiseClosing();
            foreach (IApplicationService service in app.ApplicationLifetimeObjects.OfType<IApplicationService>()) service.StopService();
            WriteLine("app: closed");
            Ended = true;
        }

        /// <summary>
        /// An exception escaping the app goes to Application.UnhandledException; unhandled, the
        /// app crashes.
        /// </summary>
        private void guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (app != null && app.RaiseUnhandledException(e)) return;
                WriteLine("app crashed: " + e);
                Ended = true;
                ExitCode = 1;
            }
        }

        // ---- the screen ----

        private class Found
        {
            public FrameworkElement Element;
            public string Path;
            public bool Usable;
        }

        /// <summary>
        /// Every named element under root, with its path ("outer.inner" inside a nested view),
        /// and whether it is shown, enabled and hit-testable all the way down.
        /// </summary>
        private static IEnumerable<Found> walk(object node, string prefix, bool visible, bool usable)
        {
            FrameworkElement e = node as FrameworkElement;
            if (e == null) yield break;
            visible = visible && e.Visibility == Visibility.Visible;
            usable = usable && visible && e.IsHitTestVisible && (!(e is Control) || ((Control)e).IsEnabled);
            if (!visible) yield break;
            string path = prefix;
            if (!string.IsNullOrEmpty(e.Name))
            {
                path = prefix == "" ? e.Name : prefix + "." + e.Name;
                yield return new Found { Element = e, Path = path, Usable = usable };
            }
            string inner = e.NameScope != null && !(e is PhoneApplicationPage) ? path : prefix;
            IEnumerable<object> children = Enumerable.Empty<object>();
            if (e is Panel) children = ((Panel)e).Children;
            else if (e is ContentControl) children = new[] { ((ContentControl)e).Content };
            else if (e is UserControl) children = new object[] { ((UserControl)e).Content };
            foreach (object child in children)
                foreach (Found f in walk(child, inner, visible, usable)) yield return f;
        }

        private IEnumerable<Found> screen()
        {
            foreach (Found f in walk(currentPage(), "", true, true)) yield return f;
            List<Popup> open;
            lock (Popup.Open) open = Popup.Open.ToList();
            foreach (Popup p in open)
                foreach (Found f in walk(p.Child, "", true, true)) yield return f;
        }

        private Found find(string name)
        {
            List<Found> all = screen().ToList();
            return all.FirstOrDefault(f => f.Path == name) ?? all.FirstOrDefault(f => f.Path.EndsWith("." + name) || f.Element.Name == name);
        }

        private void show()
        {
            WriteLine("page: " + frame.CurrentSource);
            List<Popup> open;
            lock (Popup.Open) open = Popup.Open.ToList();
            foreach (Found f in walk(currentPage(), "", true, true)) WriteLine("  " + describe(f));
            foreach (Popup p in open)
            {
                WriteLine("popup:");
                foreach (Found f in walk(p.Child, "", true, true)) WriteLine("  " + describe(f));
            }
            WriteLine("draw calls: " + GraphicsDevice.LastFrameDrawCalls);
        }

        private static string describe(Found f)
        {
            FrameworkElement e = f.Element;
            StringBuilder s = new StringBuilder(e.GetType().Name + " " + f.Path);
            if (e is TextBlock) s.Append(" \"" + ((TextBlock)e).Text + "\"");
            if (e is ContentControl && ((ContentControl)e).Content is string) s.Append(" \"" + ((ContentControl)e).Content + "\"");
            if (e is ToggleButton) s.Append(" checked=" + (((ToggleButton)e).IsChecked == true ? "yes" : "no"));
            if (e is Slider) s.Append(" value=" + ((Slider)e).Value.ToString(CultureInfo.InvariantCulture));
            if (e is Image && ((Image)e).Source is BitmapImage) s.Append(" image=" + ((BitmapImage)((Image)e).Source).UriSource);
            if (e is Control && ((Control)e).VisualState != null) s.Append(" state=" + ((Control)e).VisualState);
            if (!f.Usable) s.Append(" (disabled)");
            return s.ToString();
        }

        private void tap(string name)
        {
            Found f = find(name);
            if (f == null) { WriteLine("tap: no visible " + name); return; }
            ButtonBase button = f.Element as ButtonBase;
            if (button == null) { WriteLine("tap: " + name + " is not a button"); return; }
            if (!f.Usable) { WriteLine("tap: " + name + " is disabled or covered"); return; }
            button.OnClick();
        }

        private void slide(string name, double value)
        {
            Found f = find(name);
            Slider slider = f == null ? null : f.Element as Slider;
            if (slider == null) { WriteLine("slide: no visible slider " + name); return; }
            if (!f.Usable) { WriteLine("slide: " + name + " is disabled"); return; }
            slider.Value = value;
        }
    }
}
