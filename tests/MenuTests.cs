/*
 * Drives the phone app's menus through PhoneRun. Fresh gives a new app with default progress, and
 * Restart starts again over what was saved. Do performs scripted taps, slides and app events and
 * returns what they logged, and Shown describes one named element or returns null when it is
 * absent. The tests cover world and level selection, the help page, store bike toggles tied to
 * achievement groups, music settings, the question about other music, and progress that must
 * survive a restart. raiseTotalStarsTo sets GameData directly, so star thresholds are reached
 * without playing.
 */
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using BikeraceWP.bikerace;
using BikeraceWP.bikerace.Achievements;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace BikeraceWP.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// Tops levels up to three stars, world by world, until the total reaches the target.
        /// </summary>
        internal static void raiseTotalStarsTo(GameData data, int total)
        {
            for (int world = 1; world <= 6; world++)
                for (int level = 1; level <= 8; level++)
                {
                    // missing is worked out again at each level, so the last level touched gets
                    // only what remains. From zero, a target of 11 fills levels 1-1 to 1-3 with
                    // three stars each and gives 1-4 two. The loop can reach at most 144 stars, so
                    // a larger target returns short of it.
                    int missing = total - data.getTotalStarsAcquired();
                    if (missing <= 0) return;
                    int stars = data.getLevelNumStars(world, level);
                    data.setLevelNumStars(world, level, System.Math.Min(3, stars + missing));
                }
        }

        [Fact]
        public void WorldSelectionShowsStarsLocksAndTheLockedPopup()
        {
            PhoneRun run = PhoneRun.Fresh();
            run.App.getData().setLevelNumStars(1, 1, 2);
            run.Do("tap singlePlayerButton");
            // 2/24 counts one level's two stars against eight levels of three stars each.
            Assert.Equal("TextBlock stars1 \"2/24\"", run.Shown("stars1"));
            Assert.EndsWith("state=Unlocked", run.Shown("buttonDesert"));
            Assert.EndsWith("state=Locked", run.Shown("buttonArtic"));

            // A locked world does not navigate; it opens a popup saying how many stars it needs.
            Assert.DoesNotContain("page:", run.Do("tap buttonArtic"));
            Assert.Equal("TextBlock starsToUnlock \"12 stars (you have 2)\"", run.Shown("starsToUnlock"));
            // While the popup is open, the other world buttons are disabled.
            Assert.Contains("disabled", run.Do("tap buttonDesert"));
            run.Do("tap okButton");
            Assert.Null(run.Shown("WorldLockedPopup"));

            run.Do("tap buttonDesert2");
            Assert.Equal("TextBlock starsToUnlock \"84 stars (you have 2)\"", run.Shown("starsToUnlock"));
            run.Do("tap okButton");
            Assert.Contains("page: /SelectLevelPage.xaml", run.Do("tap buttonDesert"));
            Assert.Equal(1, run.App.selectedWorld);
            run.Do("back");
            Assert.Contains("page: /MainPage.xaml", run.Do("tap backButton"));
        }

        [Fact]
        public void WorldsUnlockAtTheirStarThresholds()
        {
            PhoneRun run = PhoneRun.Fresh();
            GameData data = run.App.getData();
            string[] buttons = { "buttonArtic", "buttonDunes", "buttonHills", "buttonBeach", "buttonSavanna" };
            int[] thresholds = { 12, 28, 44, 60, 84 };
            run.Do("tap singlePlayerButton");
            for (int i = 0; i < buttons.Length; i++)
            {
                // The test goes one star short of the threshold, then exactly to it. The world
                // page is reopened before each check so it shows the new total. World numbers
                // start at 2 because world 1 is open from the start.
                raiseTotalStarsTo(data, thresholds[i] - 1);
                run.Do("tap backButton", "tap singlePlayerButton");
                Assert.EndsWith("state=Locked", run.Shown(buttons[i]));
                Assert.True(data.checkWorldLocked(i + 2));

                raiseTotalStarsTo(data, thresholds[i]);
                run.Do("tap backButton", "tap singlePlayerButton");
                Assert.EndsWith("state=Unlocked", run.Shown(buttons[i]));
                Assert.False(data.checkWorldLocked(i + 2));
            }
            Assert.Contains("page: /SelectLevelPage.xaml", run.Do("tap buttonSavanna"));
            Assert.Equal("TextBlock worldName \"Savanna\"", run.Shown("worldName"));
        }

        [Fact]
        public void LevelSelectionShowsLevelStatesAndOpensUnlockedLevels()
        {
            PhoneRun run = PhoneRun.Fresh();
            GameData data = run.App.getData();
            data.setLevelNumStars(1, 1, 3);
            data.unlockLevel(1, 2);
            run.Do("tap singlePlayerButton", "tap buttonDesert");
            Assert.Equal("TextBlock worldName \"Desert\"", run.Shown("worldName"));
            Assert.Equal("TextBlock numStars \"3/24\"", run.Shown("numStars"));
            Assert.EndsWith("state=_3Stars", run.Shown("buttonLevel1"));
            Assert.EndsWith("state=_0Stars", run.Shown("buttonLevel2"));
            Assert.EndsWith("state=locked", run.Shown("buttonLevel3"));

            // Tapping a locked level still logs the selection event but does not navigate.
            string locked = run.Do("tap buttonLevel3");
            Assert.DoesNotContain("page:", locked);
            Assert.Contains("Event.Menu.Level.Select", locked);

            // Level 1-2 opens the game directly, unlike 1-1, which opens the help page first.
            Assert.Contains("page: /GamePage.xaml", run.Do("tap buttonLevel2"));
            Assert.Equal(2, run.App.game.getCurrentLevelID());
            // From the game, back and then the pause menu button return to level selection.
            run.Do("back");
            Assert.Contains("page: /SelectLevelPage.xaml", run.Do("tap pauseMenuButton"));
            Assert.Contains("page: /StorePage.xaml", run.Do("tap storeButton"));
            run.Do("back");
            Assert.Contains("page: /SelectWorldPage.xaml", run.Do("tap backButton"));
        }

        [Fact]
        public void HelpExitStartsTheLevelAndLeavesNoBackEntry()
        {
            PhoneRun run = PhoneRun.Fresh();
            run.Do("tap singlePlayerButton", "tap buttonDesert", "tap buttonLevel1");
            Assert.IsType<HelpPage>(run.App.RootFrame.Content);
            Assert.Contains("page: /GamePage.xaml", run.Do("tap exitHelpButton"));
            Assert.Equal(MyGame.GameState.WAITING_START, run.App.game.getGameState());
            // BackStack lists the newest entry first. Exiting help replaces the help page, so it
            // appears nowhere and back from the game returns to level selection.
            Assert.Equal(new[] { "/SelectLevelPage.xaml", "/SelectWorldPage.xaml", "/MainPage.xaml" },
                run.App.RootFrame.BackStack.Select(e => e.Source.ToString()).ToArray());
        }

        [Fact]
        public void StoreTogglesFollowTheAchievementGroups()
        {
            PhoneRun run = PhoneRun.Fresh();
            run.Do("tap singlePlayerButton", "tap buttonDesert", "tap storeButton");
            // bike1's first listed achievement is getting 12 stars. Until its achievements
            // complete, no check mark shows and both toggles are disabled.
            Assert.Equal("TextBlock bike1.achText1 \"Get 12 stars\"", run.Shown("bike1.achText1"));
            Assert.Null(run.Shown("bike1.achCheckMarked1"));
            Assert.EndsWith("(disabled)", run.Shown("bike1.ButtonOnOff"));
            Assert.EndsWith("(disabled)", run.Shown("bike2.ButtonOnOff"));
            Assert.Contains("disabled", run.Do("tap bike1.ButtonOnOff"));

            AchievementsManager achievements = AchievementsManager.getInstance();
            // Values are set through the shared AchievementsManager. The reopened store then shows
            // both check marks and bike1's toggle enabled but off.
            achievements.setValueForAchievements(AchievementsCatalog.GET_STARS, 12);
            achievements.setValueForAchievements(AchievementsCatalog.TRICK_BACK_FLIP, 1);
            run.Do("back", "tap storeButton");
            Assert.NotNull(run.Shown("bike1.achCheckMarked1"));
            Assert.NotNull(run.Shown("bike1.achCheckMarked2"));
            Assert.Equal("CheckBox bike1.ButtonOnOff \"On/Off\" checked=no", run.Shown("bike1.ButtonOnOff"));
            Assert.EndsWith("(disabled)", run.Shown("bike2.ButtonOnOff"));

            run.Do("tap bike1.ButtonOnOff");
            // Turning a toggle on selects that bike in the saved data.
            Assert.Equal(Bike.BikeType.GIRL, run.App.getData().checkSelectedBike());
            Assert.Contains("checked=yes", run.Shown("bike1.ButtonOnOff"));

            achievements.setValueForAchievements(AchievementsCatalog.TRICK_WHEELY, 1);
            achievements.setValueForAchievements(AchievementsCatalog.TRICK_FRONT_FLIP, 2);
            achievements.setValueForAchievements(AchievementsCatalog.TRICK_BACK_FLIP, 4);
            // Once the wheelie and flip values are raised, bike2 can be selected, and selecting it
            // turns bike1 off, so only one bike is on at a time.
            run.Do("back", "tap storeButton", "tap bike2.ButtonOnOff");
            Assert.Equal(Bike.BikeType.ACROBATIC, run.App.getData().checkSelectedBike());
            Assert.Contains("checked=yes", run.Shown("bike2.ButtonOnOff"));
            Assert.Contains("checked=no", run.Shown("bike1.ButtonOnOff"));

            // Turning the selected bike off falls back to the regular bike.
            run.Do("tap bike2.ButtonOnOff");
            Assert.Equal(Bike.BikeType.REGULAR, run.App.getData().checkSelectedBike());
            Assert.Contains("checked=no", run.Shown("bike2.ButtonOnOff"));
        }

        [Fact]
        public void SettingsSaveVolumesAndDriveTheMusic()
        {
            PhoneRun run = PhoneRun.Fresh();
            run.Do("tap settingsButton");
            // At volume 0 the menu music is paused rather than played silently; raising the volume
            // resumes it.
            Assert.Contains("music: pause Sounds/Musica_menu", run.Do("slide MusicVolumeSlider 0"));
            Assert.Equal("TextBlock MusicVolumeLabel \"0%\"", run.Shown("MusicVolumeLabel"));
            Assert.Contains("music: play Sounds/Musica_menu", run.Do("slide MusicVolumeSlider 40"));
            // The slider's percentage becomes MediaPlayer.Volume, so 40 gives 0.4.
            Assert.Equal(0.4f, MediaPlayer.Volume, 3);
            run.Do("slide SoundFXVolumeSlider 0");
            Assert.False(run.App.getData().checkSoundEffectsAllowed());

            run = PhoneRun.Restart();
            run.Do("tap settingsButton");
            Assert.Equal("TextBlock MusicVolumeLabel \"40%\"", run.Shown("MusicVolumeLabel"));
            Assert.Equal("TextBlock SoundFXVolumeLabel \"0%\"", run.Shown("SoundFXVolumeLabel"));

            // With other music playing, answering No leaves that music in charge. The music slider
            // is disabled and its label hidden until stopping external music is allowed, which
            // stops it at once and saves the choice.
            run.Do("back", "music on", "tap settingsButton", "tap buttonNo");
            Assert.EndsWith("(disabled)", run.Shown("MusicVolumeSlider"));
            Assert.Null(run.Shown("MusicVolumeLabel"));
            Assert.Contains("music: stop (other app)", run.Do("tap canStopExternalMusicCheckBox"));
            Assert.True(run.App.getData().checkCanStopExternalMusic());
            Assert.DoesNotContain("disabled", run.Shown("MusicVolumeSlider"));
        }

        [Fact]
        public void OtherMusicIsAskedAboutUntilTheAnswerIsRemembered()
        {
            PhoneRun run = PhoneRun.Fresh();
            // Returning while other music plays asks whether to stop it, and the menu stays
            // disabled until the question is answered.
            run.Do("music on", "leave", "return");
            Assert.NotNull(run.Shown("question"));
            Assert.Contains("disabled", run.Do("tap singlePlayerButton"));
            run.Do("tap buttonNo");
            Assert.Null(run.Shown("question"));
            // No keeps the other app's music, so the game does not have control.
            Assert.False(MediaPlayer.GameHasControl);
            Assert.Contains("page: /SelectWorldPage.xaml", run.Do("tap singlePlayerButton"));

            // Without a remembered answer the question comes again on the next return. Ticking
            // remember and answering Yes stops the other music, starts the menu music and saves
            // the choice.
            run.Do("leave", "return", "tap checkboxRemember");
            string yes = run.Do("tap buttonYes");
            Assert.Contains("music: stop (other app)", yes);
            Assert.Contains("music: play Sounds/Musica_menu", yes);
            Assert.True(run.App.getData().checkCanStopExternalMusic());

            // Once the answer is remembered, the other music is stopped on return without asking.
            string again = run.Do("music on", "leave", "return");
            Assert.Contains("music: stop (other app)", again);
            Assert.Null(run.Shown("question"));
            Assert.True(MediaPlayer.GameHasControl);
        }

        [Fact]
        public void ProgressAndSettingsSurviveARestart()
        {
            PhoneRun run = PhoneRun.Fresh();
            GameData data = run.App.getData();
            // Fresh defaults: level 1-1 is open, 1-2 and world 2 are locked, and the regular bike
            // is selected.
            Assert.False(data.checkLevelLocked(1, 1));
            Assert.True(data.checkLevelLocked(1, 2));
            Assert.True(data.checkWorldLocked(2));
            Assert.Equal(Bike.BikeType.REGULAR, data.checkSelectedBike());

            data.setLevelNumStars(1, 1, 2);
            data.unlockLevel(1, 2);
            data.unlockWorld(2);
            data.unlockBike(Bike.BikeType.GIRL);
            data.setSelectedBike(Bike.BikeType.GIRL);
            // A longer temp file left by an earlier failed save leaves nothing in the next one.
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                using (StreamWriter leftover = new StreamWriter(store.CreateFile("BikeRace.temp")))
                    leftover.Write(new string('x', 100000));
                // setMusicVolume saves the data, so the file is read right after it. None of the
                // 100000-character leftover may appear in what was written.
                data.setMusicVolume(30);
                using (StreamReader saved = new StreamReader(store.OpenFile("BikeRace.dat", FileMode.Open)))
                    Assert.DoesNotContain("xxxx", saved.ReadToEnd());
            }

            // Every change made before the restart reads back, including world 1's star total.
            data = PhoneRun.Restart().App.getData();
            Assert.Equal(2, data.getLevelNumStars(1, 1));
            Assert.Equal(2, data.getWorldStars(1));
            Assert.False(data.checkLevelLocked(1, 2));
            Assert.False(data.checkWorldLocked(2));
            Assert.False(data.checkBikeLocked(Bike.BikeType.GIRL));
            Assert.Equal(Bike.BikeType.GIRL, data.checkSelectedBike());
            Assert.Equal(30, data.getMusicVolume());
        }

        [Fact]
        public void StarsAreNeverLoweredAndAddUpPerWorld()
        {
            GameData data = PhoneRun.Fresh().App.getData();
            // A lower star count never replaces a higher one. 2-3 ends at 3 and 2-5 at 1, so world
            // 2 and the overall total both reach 4.
            data.setLevelNumStars(2, 3, 2);
            data.setLevelNumStars(2, 3, 1);
            Assert.Equal(2, data.getLevelNumStars(2, 3));
            data.setLevelNumStars(2, 3, 3);
            data.setLevelNumStars(2, 5, 1);
            Assert.Equal(4, data.getWorldStars(2));
            Assert.Equal(4, data.getTotalStarsAcquired());
            // World 7, beyond the six worlds, still reports locked, and its levels follow the same
            // rule as other worlds: level 1 open, level 2 locked.
            Assert.True(data.checkWorldLocked(7));
            Assert.False(data.checkLevelLocked(7, 1));
            Assert.True(data.checkLevelLocked(7, 2));
        }

        [Fact]
        public void LeavingAndReturningLogsCloseAndOpen()
        {
            PhoneRun run = PhoneRun.Fresh();
            run.Take();
            // Leaving logs the close event to Flurry.
            Assert.Contains("flurry: event Event.App.Close", run.Do("leave"));
            string back = run.Do("return");
            Assert.Contains("flurry: session start", back);
            // Returning starts a new session and logs the second opening.
            Assert.Contains("Event.App.Open Param.App.TimesOpen=2", back);
            // Back on the main page closes the app.
            Assert.Contains("app: closed", run.Do("back"));
        }
    }
}
