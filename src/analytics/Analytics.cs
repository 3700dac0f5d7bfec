/*
 * Static pass-through to the Flurry SDK. A session is started with the id that AnalyticsConfig
 * supplies. Events are logged by name, with or without string parameters, and errors are reported
 * with their exception.
 */
using System;
using System.Collections.Generic;

namespace BikeraceWP.analytics
{
    public class Analytics
    {
        public static void startSession()
        {
            FlurryWP8SDK.Api.StartSession(AnalyticsConfig.getId());
        }

        public static void endSession()
        {
            FlurryWP8SDK.Api.EndSession();
        }

        public static void log(string eventName)
        {
            FlurryWP8SDK.Api.LogEvent(eventName);
        }

        /// <summary>
        /// Each dictionary entry is copied into a Flurry parameter in enumeration order. A null
        /// dictionary makes the foreach throw NullReferenceException before anything is logged.
        /// </summary>
        public static void log(string eventName, Dictionary<string, string> parameters)
        {
            List<FlurryWP8SDK.Models.Parameter> flurryParameters = new List<FlurryWP8SDK.Models.Parameter>();

            foreach (var pair in parameters)
            {
                flurryParameters.Add(new FlurryWP8SDK.Models.Parameter(pair.Key, pair.Value));
            }

            FlurryWP8SDK.Api.LogEvent(eventName, flurryParameters);
        }

        public static void logError(string errorName, Exception e, string where, string description)
        {
            FlurryWP8SDK.Api.LogError(errorName, e);
        }
    }
}
