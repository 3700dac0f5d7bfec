/*
 * Queues achievements for display so that only one is presented at a time. showAchievement hands
 * an achievement to the delegate when none is showing and queues it otherwise. The delegate's
 * onFinishedPresent callback then shows the next queued achievement or clears the busy flag. Both
 * methods are synchronized on the presenter.
 */
using System;
using System.Collections.Generic;

namespace BikeraceWP.bikerace.Achievements
{
    class AchievementPresenter : IAchievementPresenterListener
    {
        private IAchievementPresenterDelegate myDelegate;
        private bool isShowingAchievement = false;
        private List<Achievement> achievementsQueue = new List<Achievement>();

        /// <summary>
        /// Starts with the delegate that presents on the game page.
        /// </summary>
        public AchievementPresenter()
        {
            registerDelegate(new AchievementPresenterDelegate());
        }

        public void registerDelegate(IAchievementPresenterDelegate myDelegate)
        {
            if (myDelegate == null)
            {
                throw new ArgumentNullException("Delegate cannot be null!");
            }

            this.myDelegate = myDelegate;
        }

        public void unregisterDelegate(IAchievementPresenterDelegate myDelegate)
        {
            if (myDelegate == null)
            {
                throw new ArgumentNullException("Delegate cannot be null!");
            }

            // Clears the delegate whatever non-null instance is passed, even one that is not the
            // current delegate.
            this.myDelegate = null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void showAchievement(Achievement a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("Achievement cannot be null!");
            }   

            if (isShowingAchievement)
            {
                achievementsQueue.Add(a);
            }
            else
            {
                // The busy flag is set even when there is no delegate. No callback then arrives,
                // and later achievements wait in the queue.
                this.isShowingAchievement = true;
                if (this.myDelegate != null)
                {
                    this.myDelegate.show(a, this);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        void IAchievementPresenterListener.onFinishedPresent(Achievement a)
        {
            if (achievementsQueue.Count > 0)
            {
                if (myDelegate != null)
                {
                    // The oldest queued achievement is shown first. With no delegate, the queue is
                    // left as it is and the busy flag stays set.
                    myDelegate.show(achievementsQueue[0], this);
                    achievementsQueue.RemoveAt(0);
                }
            }
            else
            {
                isShowingAchievement = false;
            }
        }
    }
}
