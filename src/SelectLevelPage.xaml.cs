/*
 * Shows the eight level buttons for the world in App.selectedWorld and starts a chosen level. On
 * each arrival the page logs the visit and starts the menu music. It also starts a background
 * thread that reads star counts and lock states from the game data, then queues the button update
 * on the dispatcher. A level click checks the lock again against the same data, logs the choice,
 * sets up the game through App.game.initSinglePlayer and navigates to the game page or the help
 * page.
 */
using System.Windows;
using System.Threading;
using Microsoft.Phone.Controls;
using System.Windows.Navigation;
using System.Linq;
using System;
using System.Windows.Controls;
using BikeraceWP.levels;
using BikeraceWP.universal;

namespace BikeraceWP
{
	public partial class SelectLevelPage : PhoneApplicationPage
	{
		/// <summary>
		/// Star count per level, indexed 1 to World.LEVELS_PER_WORLD with slot 0 unused, so the
		/// size must stay above LEVELS_PER_WORLD. It is filled on the worker thread and read inside
		/// the dispatched lambda, which is queued only after the filling loop ends.
		/// </summary>
		private int[] levelStars =new int[9];

        public SelectLevelPage()
		{
			InitializeComponent();
		}

        #region GUI_interactions
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // BackStack lists the most recent page first, so this takes the page that led here and
            // navigates to its URI rather than going back.
            JournalEntry entry = NavigationService.BackStack.FirstOrDefault();

            NavigationService.Navigate(new Uri((entry.Source.ToString()), UriKind.Relative));
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            (Application.Current as App).getAnalytics().onEnterLevelSelection((Application.Current as App).selectedWorld);

            //refreshing for speed up progress results!
            System.Threading.Thread thread = new System.Threading.Thread(getLevelStarsAndUpdateUI);
            // Star and lock lookups run off the UI thread so the page appears without waiting for
            // them. Each arrival starts a new thread.
            thread.Start();


            (Application.Current as App).getAudio().playMenuMusic();
            // The popup check runs here only in landscape; OnOrientationChanged covers turning the
            // device later.
            if (this.Orientation == PageOrientation.LandscapeLeft || this.Orientation == PageOrientation.LandscapeRight)
            {
                (Application.Current as App).showExternalMusicPopupIfNecessary(this);
            }
        }

        /// <summary>
        /// Every level case follows one pattern: a locked level logs the attempt with true and
        /// leaves without navigating; otherwise it logs false, sets up the game, then falls through
        /// to the game page, or to the help page for level 1 of world 1.
        /// </summary>
        private void level_Click(object sender, RoutedEventArgs e)
		{
            // Fetched once for the lock checks below. The sender's button name picks the level, so
            // each case label must match a button name in the page's XAML.
            BikeraceWP.bikerace.GameData gameData = (Application.Current as App).getData();
            switch ((sender as Button).Name)
            {
                case "buttonLevel1":
                    // A locked level is reported with true, and the player stays on this page.
                    if (gameData.checkLevelLocked((Application.Current as App).selectedWorld,1))
                    {
                        (Application.Current as App).getAnalytics().onSelectedLevel((Application.Current as App).selectedWorld, 1, true);
                        return; 
                    }
                    (Application.Current as App).getAnalytics().onSelectedLevel((Application.Current as App).selectedWorld, 1, false);
                    (Application.Current as App).game.initSinglePlayer((Application.Current as App).selectedWorld, 1);
                    // Level 1 of world 1 opens the help page instead; its exit button goes on to
                    // the game page.
                    if ((Application.Current as App).selectedWorld == 1)
                    {
                        NavigationService.Navigate(new Uri("/HelpPage.xaml", UriKind.Relative));
                        return;
                    }
                    break;
                case "buttonLevel2":
                    if (gameData.checkLevelLocked((Application.Current as App).selectedWorld, 2))
                    {
                        (Application.Current as App).getAnalytics().onSelectedLevel((Application.Current as App).selectedWorld, 2, true);
                        return; 
                    }
                    (Application.Current as App).getAnalytics().onSelectedLevel((Application.Current as App).selectedWorld, 2, false);
                    (Application.Current as App).game.initSinglePlayer((Application.Current as App).selectedWorld, 2);
                    break;
                case "buttonLevel3":
                    if (gameData.checkLevelLocked((Application.Current as App).selectedWorld, 3))
                    {
                        (Application.Current as App).getAnalytics().onSelectedLevel((Application.Current as App).selectedWorld, 3, true);
                        return; 
                    }
                    (Application.Current as App).getAnalytics().onSelectedLevel((Application.Current as App).selectedWorld, 3, false);
                    (Application.Current as App).game.initSinglePlayer((Application.Current as App).selectedWorld, 3);
                    break;
                case "buttonLevel4":
                    if (gameData.checkLevelLocked((Application.Current as App).selectedWorld, 4))
                    {
                        (Application.Current as App).getAnalytics().onSelectedLevel((Application.Current as App).selectedWorld, 4, true);
                        return; 
                    }
                    (Application.Current as App).getAnalytics().onSelectedLevel((Application.Current as App).selectedWorld, 4, false);
                    (Application.Current as App).game.initSinglePlayer((Application.Current as App).selectedWorld, 4);
                    break;
                case "buttonLevel5":
                    if (gameData.checkLevelLocked((Application.Current as App).selectedWorld, 5))
                    {
                        (Application.Current as App).getAnalytics().onSelectedLevel((Application.Current as App).selectedWorld, 5, true);
                        return; 
                    }
                    (Application.Current as App).getAnalytics().onSelectedLevel((Application.Current as App).selectedWorld, 5, false);
                    (Application.Current as App).game.initSinglePlayer((Application.Current as App).selectedWorld, 5);
                    break;
                case "buttonLevel6":
                    if (gameData.checkLevelLocked((Application.Current as App).selectedWorld, 6))
                    {
                        (Application.Current as App).getAnalytics().onSelectedLevel((Application.Current as App).selectedWorld, 6, true);
                        return; 
                    }
                    (Application.Current as App).getAnalytics().onSelectedLevel((Application.Current as App).selectedWorld, 6, false);
                    (Application.Current as App).game.initSinglePlayer((Application.Current as App).selectedWorld, 6);
                    break;
                case "buttonLevel7":
                    if (gameData.checkLevelLocked((Application.Current as App).selectedWorld, 7))
                    {
                        (Application.Current as App).getAnalytics().onSelectedLevel((Application.Current as App).selectedWorld, 7, true);
                        return; 
                    }
                    (Application.Current as App).getAnalytics().onSelectedLevel((Application.Current as App).selectedWorld, 7, false);
                    (Application.Current as App).game.initSinglePlayer((Application.Current as App).selectedWorld, 7);
                    break;
                case "buttonLevel8":
                    if (gameData.checkLevelLocked((Application.Current as App).selectedWorld, 8))
                    {
                        (Application.Current as App).getAnalytics().onSelectedLevel((Application.Current as App).selectedWorld, 8, true);
                        return; 
                    }
                    (Application.Current as App).getAnalytics().onSelectedLevel((Application.Current as App).selectedWorld, 8, false);
                    (Application.Current as App).game.initSinglePlayer((Application.Current as App).selectedWorld, 8);
                    break;

            }
            // Reached by levels 2 to 8, and by level 1 outside world 1, after initSinglePlayer has
            // set up the chosen world and level.
            NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
		}
        #endregion


        /// <summary>
        /// Runs on the worker thread: it reads every level's star count and lock state for one
        /// world from GameData, then queues a single dispatcher call. That call updates the eight
        /// buttons, the world title and the star total, because controls may be touched only on the
        /// UI thread. worldID is read once, so the whole update shows one world even if
        /// selectedWorld changes meanwhile.
        /// </summary>
        private void getLevelStarsAndUpdateUI()
        {
            BikeraceWP.bikerace.GameData data = (Application.Current as App).getData();
            int worldID = (Application.Current as App).selectedWorld;
            int totalStars = data.getWorldStars(worldID);

            for (int i = 1; i <= World.LEVELS_PER_WORLD; i++)
            {
                levelStars[i] = data.getLevelNumStars(worldID, i);
            }

            // Local array captured by the lambda below, with the same 1-based layout as
            // levelStars.
            bool[] levelLocked = new bool[9];
            for (int i = 1; i <= World.LEVELS_PER_WORLD; i++)
            {
                if (data.checkLevelLocked(worldID, i))
                {
                    levelLocked[i] = true;
                }
                else
                {
                    levelLocked[i] = false;
                }
            }
            // BeginInvoke queues the lambda and returns at once, so this thread can end before the
            // buttons change.
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                setButtonStateFromStars(buttonLevel1, levelStars[1], levelLocked[1]);
                setButtonStateFromStars(buttonLevel2, levelStars[2], levelLocked[2]);
                setButtonStateFromStars(buttonLevel3, levelStars[3], levelLocked[3]);
                setButtonStateFromStars(buttonLevel4, levelStars[4], levelLocked[4]);
                setButtonStateFromStars(buttonLevel5, levelStars[5], levelLocked[5]);
                setButtonStateFromStars(buttonLevel6, levelStars[6], levelLocked[6]);
                setButtonStateFromStars(buttonLevel7, levelStars[7], levelLocked[7]);
                setButtonStateFromStars(buttonLevel8, levelStars[8], levelLocked[8]);

                worldName.Text = getWorldNameByID(worldID);
                // Eight levels with at most three stars each give the fixed maximum of 24; for
                // example, 17 earned stars show as 17/24.
                numStars.Text = totalStars.ToString() + "/24";
            });
        }

        /// <summary>
        /// IDs 1 to 6 match WorldFactory.WorldsIDs; any other ID, including 7 to 14 there, gets no
        /// name.
        /// </summary>
        private string getWorldNameByID(int worldID)
        {
            switch (worldID)
            {
                case 1: return "Desert";
                case 2: return "Artic";
                case 3: return "Dunes";
                case 4: return "Hills";
                case 5: return "Beach";
                case 6: return "Savanna";
                default: return "";
            }
        }
        /// <summary>
        /// A locked level shows the locked state whatever its stars. Otherwise 0 to 3 stars pick
        /// the matching visual state, and any other count shows as zero stars. The state names must
        /// exist in the button's template, and the change is not animated.
        /// </summary>
        private void setButtonStateFromStars(Button button, int numStars, bool isLocked)
        {
            if (isLocked)
            {
                VisualStateManager.GoToState(button, "locked", false);
                return;
            }
            switch (numStars)
            {
                case 0: VisualStateManager.GoToState(button, "_0Stars", false); break;
                case 1: VisualStateManager.GoToState(button, "_1Star", false); break;
                case 2: VisualStateManager.GoToState(button, "_2Stars", false); break;
                case 3: VisualStateManager.GoToState(button, "_3Stars", false); break;
                default: VisualStateManager.GoToState(button, "_0Stars", false); break;
            }
        }

		private void Button_Click_2(object sender, RoutedEventArgs e) //store
		{
			NavigationService.Navigate(new Uri("/StorePage.xaml", UriKind.Relative));
		}

        /// <summary>
        /// Each orientation change rechecks the external-music popup, whatever the new orientation.
        /// </summary>
        protected override void OnOrientationChanged(OrientationChangedEventArgs e)
        {
            base.OnOrientationChanged(e);
            (Application.Current as App).showExternalMusicPopupIfNecessary(this);
        }
	}
}
