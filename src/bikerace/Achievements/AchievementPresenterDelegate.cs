/*
 * Shows a completed achievement's description on the current GamePage with its animation, and
 * reports back to the listener when the animation ends so the presenter can go on to the next one.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using BikeraceWP.bikerace;

namespace BikeraceWP.bikerace.Achievements
{
    class AchievementPresenterDelegate : IAchievementPresenterDelegate
    {
        private IAchievementPresenterListener listener;
        private Achievement shownAchievement;

        public AchievementPresenterDelegate() { }

        public void show(Achievement a, IAchievementPresenterListener listener)
        {
            // Kept so that onEndShow, which the animation calls with no achievement argument,
            // knows what to report and to whom.
            this.shownAchievement = a;
            this.listener = listener;

            try
            {
                // try get level end panel
                GamePage gamePage = (GamePage)((((App)Application.Current).RootFrame).Content as PhoneApplicationPage); ;

                gamePage.achievementDescription.Text = a.getDescription();
                gamePage.AchievementCompletedAnimation.Begin();

                // Removing before adding keeps exactly one onEndShow handler on the storyboard
                // across repeated calls, so each completion is reported once.
                gamePage.AchievementCompletedAnimation.Completed -= new EventHandler(onEndShow);
                gamePage.AchievementCompletedAnimation.Completed += new EventHandler(onEndShow);
            }
            catch (Exception ex)
            {
                // Not shown, so the listener is told at once, from the dispatcher, that it is done.
                Deployment.Current.Dispatcher.BeginInvoke(() => onEndShow(this, EventArgs.Empty));
            }
        }

        public void onEndShow(object sender, EventArgs e)
        {
            // Stays silent until show has run at least once.
            if (this.listener != null && this.shownAchievement != null)
            {
                listener.onFinishedPresent(this.shownAchievement);
            }
        }
    }
}
