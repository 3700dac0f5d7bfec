// Stand-in for the Flurry analytics SDK for Windows Phone (FlurryWP8SDK): instead of sending,
// each session start and end, event with its parameters, and error is written to the phone's
// output as a "flurry: ..." line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace FlurryWP8SDK.Models
{
    public class Parameter
    {
        public Parameter(string name, string value) { Name = name; Value = value; }
        public string Name { get; private set; }
        public string Value { get; private set; }
    }
}

namespace FlurryWP8SDK
{
    public static class Api
    {
        public static void StartSession(string apiKey)
        {
            Stubs.Phone.WriteLine("flurry: session start");
        }

        public static void EndSession()
        {
            Stubs.Phone.WriteLine("flurry: session end");
        }

        public static void LogEvent(string eventName)
        {
            Stubs.Phone.WriteLine("flurry: event " + eventName);
        }

        public static void LogEvent(string eventName, List<Models.Parameter> parameters)
        {
            Stubs.Phone.WriteLine("flurry: event " + eventName + " "
                + string.Join(" ", parameters.Select(p => p.Name + "=" + p.Value)));
        }

        public static void LogError(string message, Exception exception)
        {
            Stubs.Phone.WriteLine("flurry: error " + message + ": " + (exception == null ? "" : exception.GetType().Name + ": " + exception.Message));
        }
    }
}
