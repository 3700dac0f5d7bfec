/*
 * Passes the analytics id and the debug flag straight through from MainConfig.
 */
using BikeraceWP.bikerace;

namespace BikeraceWP.analytics
{
    public class AnalyticsConfig
    {
        public static string getId()
        {
            return MainConfig.Flurry.getId();
        }

        public static bool isDebug()
        {
            return MainConfig.isDebug();
        }
    }
}
