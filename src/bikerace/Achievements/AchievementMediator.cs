using System.IO.IsolatedStorage;
using Polenter.Serialization;
using Microsoft.Phone.Controls;

// This allows an Achievement to communicate with everything that needs to 
// react to it without having to explicitly know it. Code cleaness yay!
namespace BikeraceWP.bikerace.Achievements
{
    // delegate for handling achievement completition events
    public interface IAchievementCompletedDelegate
    {
        /// <summary>
        /// Called when a whole achievement group is done, not a single achievement.
        /// </summary>
        void hasCompletedAchievementGroup(AchievementGroup g);
    }

    public interface IAchievementMediator
    {
        /// <summary>
        /// Entry point an achievement uses to report completion without knowing who reacts.
        /// </summary>
        void hasFinishedAchievement(Achievement a);
        void save();
    }
}
