using System.Windows;
using System.Windows.Controls;

namespace BikeraceWP.bikerace.Achievements
{
    // simple delegate interface for objects that
    // can show achievements
    public interface IAchievementPresenterDelegate
    {
        /// <summary>
        /// The listener is told through onFinishedPresent when the achievement has been shown.
        /// </summary>
        void show(Achievement a, IAchievementPresenterListener listener);
    }

    public interface IAchievementPresenterListener
    {
        /// <summary>
        /// Receives the same achievement that was passed to show.
        /// </summary>
        void onFinishedPresent(Achievement a);
    }

}
