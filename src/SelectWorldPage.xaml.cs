/*
 * Runs the world-selection screen. Each world button is matched to a world number; a locked world
 * opens a popup giving its star requirement, and an unlocked one sets the app's selected world and
 * moves on to the level page. On each visit, a background thread reads the player's total stars
 * and unlocks every locked world whose threshold is now met. It then pushes the star counts and
 * the Locked/Unlocked visual states to the UI thread through the dispatcher. One threshold table
 * feeds both the unlock pass and the popup text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Runtime.CompilerServices;
using System.Threading;
using BikeraceWP.bikerace;
using BikeraceWP.levels;

namespace BikeraceWP
{
    public partial class SelectWorldPage : PhoneApplicationPage
    {
        /// <summary>
        /// Maps a button's XAML name to a switch case. Desert is 6 and stands for world 1; every
        /// other index n stands for world n+2, so buttonHills gives 2, which is world 4. A button
        /// whose name is missing here makes the lookup throw KeyNotFoundException.
        /// </summary>
        Dictionary<string, int> buttonIndexDictionary = new Dictionary<string, int>() {
            { "buttonArtic", 0 },
            { "buttonDunes", 1 },
            { "buttonHills", 2 },
            { "buttonBeach", 3 },
            { "buttonSavanna", 4 },
            { "buttonDesert2", 5 },
            { "buttonDesert", 6 }
        };

        public SelectWorldPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The sender's Name picks the case. Every case reports the choice to analytics with a
        /// locked flag, and only an unlocked world falls through to the navigation at the end.
        /// </summary>
        private void WorldButton_Click(object sender, RoutedEventArgs e)
        {
            GameData data = (Application.Current as App).getData();
            string name = ((Button)sender).Name;

            switch (buttonIndexDictionary[name])
            {
                // World 1 needs 0 stars, so it is never checked for a lock.
                case 6: //1st button: Desert -- not locked
                        (Application.Current as App).getAnalytics().onSelectedWorld(1, data.getTotalStarsAcquired(), false);
                        (Application.Current as App).selectedWorld = 1; break;
                case 0: //2nd button: Artic
                        // The lock flag is read from saved data, so a world whose threshold was
                        // just reached counts as open only after the unlock pass in
                        // getWorldStarsAndUpdateUI has run.
                        if (data.checkWorldLocked(2))
                        {
                            showWorldLockedPopup(data.getTotalStarsAcquired(), getNumStarsToUnlockWorld(2));
                            (Application.Current as App).getAnalytics().onSelectedWorld(2, data.getTotalStarsAcquired(), true);
                            // Returning here leaves selectedWorld unchanged and stays on this page
                            // while the popup is open.
                            return;
                        }
                        (Application.Current as App).getAnalytics().onSelectedWorld(2, data.getTotalStarsAcquired(), false);
                        (Application.Current as App).selectedWorld = 2; break;
                case 1: //3rd button: Dunes
                        if (data.checkWorldLocked(3))
                        {
                            showWorldLockedPopup(data.getTotalStarsAcquired(), getNumStarsToUnlockWorld(3));
                            (Application.Current as App).getAnalytics().onSelectedWorld(3, data.getTotalStarsAcquired(), true);
                            return;
                        }
                        (Application.Current as App).getAnalytics().onSelectedWorld(3, data.getTotalStarsAcquired(), false);
                        (Application.Current as App).selectedWorld = 3; break;
                case 2: //4th button: Hills
                        if (data.checkWorldLocked(4))
                        {
                            showWorldLockedPopup(data.getTotalStarsAcquired(), getNumStarsToUnlockWorld(4));
                            (Application.Current as App).getAnalytics().onSelectedWorld(4, data.getTotalStarsAcquired(), true);
                            return;
                        }
                        (Application.Current as App).getAnalytics().onSelectedWorld(4, data.getTotalStarsAcquired(), false);
                        (Application.Current as App).selectedWorld = 4; break;
                case 3: //5th button: Beach
                        if (data.checkWorldLocked(5))
                        {
                            showWorldLockedPopup(data.getTotalStarsAcquired(), getNumStarsToUnlockWorld(5));
                            (Application.Current as App).getAnalytics().onSelectedWorld(5, data.getTotalStarsAcquired(), true);
                            return;
                        }
                        (Application.Current as App).getAnalytics().onSelectedWorld(5, data.getTotalStarsAcquired(), false);
                        (Application.Current as App).selectedWorld = 5; break;
                case 4: //6th button: Savanna
                        if (data.checkWorldLocked(6))
                        {
                            showWorldLockedPopup(data.getTotalStarsAcquired(), getNumStarsToUnlockWorld(6));
                            (Application.Current as App).getAnalytics().onSelectedWorld(6, data.getTotalStarsAcquired(), true);
                            return;
                        }
                        (Application.Current as App).getAnalytics().onSelectedWorld(6, data.getTotalStarsAcquired(), false);
                        (Application.Current as App).selectedWorld = 6; break;
                case 5: //7th button: Desert2
                        if (data.checkWorldLocked(7))
                        {
                            showWorldLockedPopup(data.getTotalStarsAcquired(), getNumStarsToUnlockWorld(7));
                            (Application.Current as App).getAnalytics().onSelectedWorld(7, data.getTotalStarsAcquired(), true);
                            return;
                        }
                        (Application.Current as App).getAnalytics().onSelectedWorld(7, data.getTotalStarsAcquired(), false);
                        (Application.Current as App).selectedWorld = 7; break;
            }

            // SelectLevelPage is reached only after selectedWorld has been set by one of the cases
            // above.
            NavigationService.Navigate(new Uri("/SelectLevelPage.xaml", UriKind.Relative));
        }

        private void buttonBack_Click(object sender, RoutedEventArgs e)
        {
            // http://developer.nokia.com/Community/Wiki/Navigating_back_to_the_previous_page_using_back_navigation_in_Windows_Phone
            var entry = NavigationService.BackStack.FirstOrDefault();
            // Navigates forward to the newest back-stack page's address instead of calling GoBack,
            // so that page is pushed as a new entry.
            NavigationService.Navigate(new Uri(entry.Source.ToString(), UriKind.Relative));
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // Resets the popup state on every visit, because a popup left open before navigating
            // away would otherwise still cover a disabled list.
            WorldLockedPopup.Visibility = System.Windows.Visibility.Collapsed;
            worldsList.Visibility = System.Windows.Visibility.Visible;
            (Application.Current as App).getAnalytics().onEnterWorldSelection();

            // Star text updates
            new Thread(getWorldStarsAndUpdateUI).Start();

            (Application.Current as App).getAudio().playMenuMusic();

            // Here the external-music popup is offered only in landscape; OnOrientationChanged
            // offers it on every rotation.
            if (this.Orientation == PageOrientation.LandscapeLeft ||
                this.Orientation == PageOrientation.LandscapeRight)
            {
                (Application.Current as App).showExternalMusicPopupIfNecessary(this);
            }
        }

        /// <summary>
        /// Synchronized takes the instance lock, so threads started by repeated visits run this
        /// pass one at a time instead of interleaving unlocks.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void getWorldStarsAndUpdateUI()
        {
            int worldStars;
            GameData data = (Application.Current as App).getData();
            int totalStars = data.getTotalStarsAcquired();

            for (int i = 1; i <= WorldFactory.NUM_WORLDS; i++)
            {
                if (data.checkWorldLocked(i))
                {
                    // Example: with 30 total stars, a locked world 3 (threshold 28) is shown
                    // unlocked and saved as unlocked, while world 4 (threshold 44) stays locked.
                    if (totalStars >= getNumStarsToUnlockWorld(i))
                    {
                        worldStars = data.getWorldStars(i);
                        updateWorldViewByID(i, worldStars, false);
                        // Saving the unlock here is what lets WorldButton_Click treat the world as
                        // open on later taps.
                        data.unlockWorld(i);
                        continue;
                    }
                    else
                    {
                        worldStars = data.getWorldStars(i);
                        updateWorldViewByID(i, worldStars, true);
                    }
                }
                else
                {
                    worldStars = data.getWorldStars(i);
                    updateWorldViewByID(i, worldStars, false);
                }
            }
        }

        /// <summary>
        /// Called from the background thread. Only the control lookups happen on it; the changes to
        /// the controls are queued for the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void updateWorldViewByID(int worldID, int starsAcquired, bool isLocked)
        {
            TextBlock starsText = getTextBlockByWorldID(worldID);
            Button worldButton = getButtonByWorldID(worldID);
            string buttonState = isLocked ? "Locked" : "Unlocked";
            // Silverlight controls may only be changed on the UI thread, so the text and visual
            // state are set inside BeginInvoke, which returns without waiting.
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                // The shown total is always out of 24, whatever the world, for example "17/24".
                starsText.Text = starsAcquired + "/24";
                // The button template must define the visual states "Locked" and "Unlocked" for
                // this call to change anything.
                VisualStateManager.GoToState(worldButton, buttonState, false);
            });
        }

        /// <summary>
        /// Accepts world IDs 1 to 6 and throws for any other value.
        /// </summary>
        private TextBlock getTextBlockByWorldID(int worldID)
        {
            switch (worldID)
            {
                case 1: return stars1;
                case 2: return stars2;
                case 3: return stars3;
                case 4: return stars4;
                case 5: return stars5;
                case 6: return stars6;
                default:
                    throw new Exception("Parameter out of range: worldID");
            }
        }

        /// <summary>
        /// Uses the same world numbering as the click handler, for example world 1 is buttonDesert
        /// and world 2 is buttonArtic; IDs outside 1 to 6 throw.
        /// </summary>
        private Button getButtonByWorldID(int worldID)
        {
            switch (worldID)
            {
                case 1: return buttonDesert;
                case 2: return buttonArtic;
                case 3: return buttonDunes;
                case 4: return buttonHills;
                case 5: return buttonBeach;
                case 6: return buttonSavanna;
                default: throw new Exception("Parameter out of range: worldID");
            }
        }

        private void showWorldLockedPopup(int totalStarsAcquired, int numStarsToUnlock)
        {
            // With a threshold of 28 and 15 stars held, this shows "28 stars (you have 15)".
            starsToUnlock.Text = numStarsToUnlock + " stars (you have " + totalStarsAcquired + ")";
            // Disabling and dimming the list makes the popup modal until ButtonOk_Click undoes
            // both steps.
            worldsList.IsEnabled = false;
            worldsList.Opacity = 0.3;
            WorldLockedPopup.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Reverses every change made by showWorldLockedPopup.
        /// </summary>
        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            WorldLockedPopup.Visibility = System.Windows.Visibility.Collapsed;
            worldsList.IsEnabled = true;
            worldsList.Opacity = 1f;
        }

        /// <summary>
        /// Cumulative star thresholds per world ID; the unlock pass compares them with the total
        /// stars acquired.
        /// </summary>
        private int getNumStarsToUnlockWorld(int worldID)
        {
            switch (worldID)
            {
                case 1: return 0;
                case 2: return 12;
                case 3: return 28;
                case 4: return 44;
                case 5: return 60;
                // World 6 and every unlisted ID, including world 7 from the click handler, require
                // 84.
                case 6:
                default: return 84;
            }
        }
        /// <summary>
        /// Offers the external-music popup again on every orientation change.
        /// </summary>
        protected override void OnOrientationChanged(OrientationChangedEventArgs e)
        {
            base.OnOrientationChanged(e);
            (Application.Current as App).showExternalMusicPopupIfNecessary(this);
        }
    }
}
