using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using BikeraceWP.bikerace.Achievements;
using Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BikeraceWP.Tests
{
    /// <summary>
    /// Runs the real App on the stand-in phone, as example/ does. Starting one forgets what a
    /// process restart would forget; Fresh() also empties the isolated store.
    /// </summary>
    public class PhoneRun
    {
        private readonly StringWriter output = new StringWriter();
        private int read;

        public Phone Phone { get; private set; }

        public static PhoneRun Fresh()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
                foreach (string file in store.GetFileNames("*")) store.DeleteFile(file);
            return Restart();
        }

        public static PhoneRun Restart()
        {
            typeof(AchievementsManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            PhoneRun run = new PhoneRun();
            run.Phone = new Phone(run.output);
            run.Phone.Start(() => new App(), "/MainPage.xaml");
            return run;
        }

        public App App { get { return (App)System.Windows.Application.Current; } }

        /// <summary>
        /// Runs the commands and returns what the phone printed meanwhile.
        /// </summary>
        public string Do(params string[] commands)
        {
            foreach (string c in commands) Phone.Execute(c);
            return Take();
        }

        public string Take()
        {
            string all = output.ToString();
            string news = all.Substring(read);
            read = all.Length;
            Assert.DoesNotContain("app crashed:", news);
            return news;
        }

        /// <summary>
        /// The line of show's listing for the named element, or null when it is not shown.
        /// </summary>
        public string Shown(string name)
        {
            foreach (string line in Do("show").Split('\n'))
            {
                string[] words = line.Trim().Split(' ');
                if (words.Length > 1 && words[1] == name) return line.Trim();
            }
            return null;
        }
    }
}
