/*
 * Drives whole races in the Desert world through PhoneRun and checks three kinds of evidence: text
 * the phone printed, the element listing from show, and private fields of the running game read by
 * reflection. desertLevel is the common setup. It wipes storage with Fresh, unlocks the needed
 * levels in the saved data, taps through the menus and drops the startup output, so each later Do
 * returns only what that test caused. Durations come only from wait commands, in milliseconds.
 * Tests that call Restart keep storage and rebuild the achievement singleton, which is how
 * persistence is checked.
 */
using System.Reflection;
using BikeraceWP.bikerace;
using BikeraceWP.bikerace.Achievements;
using Xunit;

namespace BikeraceWP.Tests
{
    public class RaceTests
    {
        /// <summary>
        /// Reads a private instance field by name. GetField searches only the runtime type, so a
        /// private field declared on a base class is not found and GetValue then throws on null. T
        /// must match the field's type exactly, since a boxed float unboxes only to float.
        /// </summary>
        internal static T field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Opens Desert level n on the game page, through the help page for level 1.
        /// </summary>
        internal static PhoneRun desertLevel(int level)
        {
            PhoneRun run = PhoneRun.Fresh();
            // For level n this unlocks levels 2 to n in world 1, the world that buttonDesert
            // opens; for level 1 the loop body never runs.
            for (int l = 2; l <= level; l++) run.App.getData().unlockLevel(1, l);
            run.Do("tap singlePlayerButton", "tap buttonDesert", "tap buttonLevel" + level);
            // Level 1 opens the help page first, and exitHelpButton moves on to the game page;
            // other levels go straight to the game.
            if (level == 1) run.Do("tap exitHelpButton");
            // Discards everything printed so far, after checking it for a crash, so the caller's
            // first Do returns only its own output.
            run.Take();
            return run;
        }

        private static float runningTime(PhoneRun run)
        {
            // Read as float because unboxing needs the field's exact type.
            return field<float>(run.App.game, "runningTime");
        }

        private static Bike bike(PhoneRun run)
        {
            return field<Bike>(run.App.game, "currentBike");
        }

        /// <summary>
        /// Leaning slightly forward and holding the right half of the screen finishes Desert 1 in
        /// about 9 s, Desert 2 in about 11 s.
        /// </summary>
        private static string raceToTheFlag(PhoneRun run)
        {
            // The 20 s wait is well past both finish times, so when this returns the result screen
            // is up and the touch is still held; callers release it before the next race.
            return run.Do("tilt -0.1", "touch 700 240", "wait 20000");
        }

        [Fact]
        public void ReachingTheFlagShowsTheResultAndSavesStars()
        {
            PhoneRun run = desertLevel(1);
            Assert.NotNull(run.Shown("WaitingStartInfo"));
            // The first touch starts the race, which hides the start prompt and shows the pause
            // button.
            run.Do("tilt -0.1", "touch 700 240", "wait 100");
            Assert.Null(run.Shown("WaitingStartInfo"));
            Assert.NotNull(run.Shown("pauseButton"));
            Assert.Equal(MyGame.GameState.RUNNING, run.App.game.getGameState());

            string race = run.Do("wait 20000");
            // A finish this fast earns three stars; the event names world 1, level 1 and single
            // player.
            Assert.Contains("flurry: event Event.Race.End Param.Level.ID=1 Param.World.ID=1 Param.Multiplayer.Enable=False Param.Race.Stars=3", race);
            Assert.Contains("sound: play Sounds/win", race);
            Assert.NotNull(run.Shown("ResultScreen"));
            Assert.EndsWith("BR_levelcleared_txt_1.png", run.Shown("numLevelImage"));
            Assert.EndsWith("estrela-acesa.png", run.Shown("starImage3"));
            Assert.Matches("^TextBlock timeText \"Your time: +[0-9]\\.[0-9]\"$", run.Shown("timeText"));
            // The best-time hint appears only for a finish short of three stars, as the next test
            // shows.
            Assert.Null(run.Shown("bestTimeText"));
            Assert.Equal(3, run.App.getData().getLevelNumStars(1, 1));
            // Finishing level 1 unlocks level 2 in the saved data.
            Assert.False(run.App.getData().checkLevelLocked(1, 2));

            run.Do("tap menuButton");
            // The level menu reflects the saved stars: three on level 1 and none yet on the newly
            // unlocked level 2.
            Assert.EndsWith("state=_3Stars", run.Shown("buttonLevel1"));
            Assert.EndsWith("state=_0Stars", run.Shown("buttonLevel2"));
        }

        [Fact]
        public void ASlowerFinishLightsFewerStarsAndKeepsTheBest()
        {
            PhoneRun run = desertLevel(1);
            raceToTheFlag(run);
            // The touch from raceToTheFlag is still held after Retry; releasing it and waiting
            // lets the next touch begin a new press.
            run.Do("tap resultRetryButton", "release", "wait 100");
            Assert.NotNull(run.Shown("WaitingStartInfo"));
            // This race starts, coasts with the finger lifted for 6 s, then presses again, which
            // makes it slow enough to light only one star.
            run.Do("touch 700 240", "wait 100", "release", "wait 6000", "touch 700 240", "wait 20000");
            Assert.EndsWith("estrela-acesa.png", run.Shown("starImage1"));
            Assert.EndsWith("estrela-apagada.png", run.Shown("starImage2"));
            // With fewer than three stars the result shows the time needed for the next star.
            Assert.Equal("TextBlock bestTimeText \"Time for 2 stars: 14.0\"", run.Shown("bestTimeText"));
            // The saved count stays at 3 from the first race, so a worse result does not lower it.
            Assert.Equal(3, run.App.getData().getLevelNumStars(1, 1));
        }

        [Fact]
        public void ResultScreenRetriesLoadsTheNextLevelOrGoesToTheMenu()
        {
            PhoneRun run = desertLevel(1);
            raceToTheFlag(run);
            // Retry restarts the same level at its start prompt and closes the result screen.
            string retry = run.Do("tap resultRetryButton");
            Assert.Contains("Event.Race.Retry Param.Level.ID=1", retry);
            Assert.NotNull(run.Shown("WaitingStartInfo"));
            Assert.Null(run.Shown("ResultScreen"));

            run.Do("release", "wait 100");
            raceToTheFlag(run);
            // Next starts level 2 at once, with no help page in between.
            string next = run.Do("tap nextButton");
            Assert.Contains("Event.Race.Next Param.Level.ID=1", next);
            Assert.Contains("Event.Race.Start Param.Level.ID=2", next);
            Assert.Equal(2, run.App.game.getCurrentLevelID());
            Assert.NotNull(run.Shown("WaitingStartInfo"));

            run.Do("release", "wait 100");
            raceToTheFlag(run);
            Assert.Contains("page: /SelectLevelPage.xaml", run.Do("tap menuButton"));
        }

        [Fact]
        public void BrakingHoldsTheBikeBackAndTheTimeLimitRestartsTheLevel()
        {
            PhoneRun run = desertLevel(2);
            // The right half starts the race, and a touch on the left half 33 ms later brakes;
            // after 5 s the chassis has stayed near the start, with x between -1 and 2.
            run.Do("touch 700 240", "wait 33", "touch 100 240", "wait 5000");
            Assert.Equal(Bike.BikeState.BRAKING, bike(run).getState());
            Assert.InRange(bike(run).getChassisPosition().x, -1f, 2f);

            // Together with the 5033 ms already run, this lasts past the level's time limit, so
            // the race ends with Stars=-1 and the same level starts again.
            string timeout = run.Do("wait 116000");
            Assert.Contains("Param.Race.Stars=-1", timeout);
            Assert.Contains("Event.Race.Start Param.Level.ID=2", timeout);
            Assert.NotNull(run.Shown("WaitingStartInfo"));
            Assert.Equal(MyGame.GameState.WAITING_START, run.App.game.getGameState());
        }

        [Fact]
        public void ACrashExplodesAndRestartsTheLevel()
        {
            PhoneRun run = desertLevel(2);
            // Leaning the opposite way to a normal race, and harder, with full throttle crashes
            // the bike within 8 s.
            string crash = run.Do("tilt 0.5", "touch 700 240", "wait 8000");
            Assert.Contains("sound: play Sounds/explosion", crash);
            Assert.Contains("Param.Race.Stars=-1", crash);
            // The restart's start event comes after the explosion sound, so the crash plays before
            // the level resets.
            Assert.True(crash.IndexOf("sound: play Sounds/explosion") < crash.LastIndexOf("Event.Race.Start"));
            Assert.NotNull(run.Shown("WaitingStartInfo"));
            Assert.Equal(0f, runningTime(run));
        }

        [Fact]
        public void LeavingTheLevelRestartsIt()
        {
            PhoneRun run = desertLevel(2);
            run.Do("touch 700 240", "wait 100");
            // Moving the chassis body far to the left of the level and running one frame ends the
            // race the same way a crash does.
            bike(run).bodyChassis.position.set(-50f, 0f);
            string lost = run.Do("wait 33");
            Assert.Contains("Param.Race.Stars=-1", lost);
            Assert.Equal(MyGame.GameState.WAITING_START, run.App.game.getGameState());
        }

        [Fact]
        public void PauseStopsTheRaceAndPlayResumesIt()
        {
            PhoneRun run = desertLevel(2);
            run.Do("tilt -0.1", "touch 700 240", "wait 2000");
            string pause = run.Do("tap pauseButton");
            Assert.Contains("Event.Race.Pause Param.Level.ID=2", pause);
            Assert.Contains("sound: stop", pause);
            Assert.NotNull(run.Shown("PauseScreen"));
            // Running time is captured while paused, and a second of waiting must not change it.
            float paused = runningTime(run);
            run.Do("wait 1000");
            Assert.Equal(paused, runningTime(run));
            run.Do("tap playButton", "wait 330");
            Assert.Null(run.Shown("PauseScreen"));
            // After Play, 330 ms of waiting advances the clock by about a third of a second; the
            // range allows for frame steps.
            Assert.InRange(runningTime(run), paused + 0.2f, paused + 0.4f);

            // Back during a race opens the pause screen, and back again resumes the race.
            run.Do("back");
            Assert.NotNull(run.Shown("PauseScreen"));
            run.Do("back");
            Assert.Equal(MyGame.GameState.RUNNING, run.App.game.getGameState());

            run.Do("lock");
            Assert.NotNull(run.Shown("PauseScreen"));
            Assert.Equal(MyGame.GameState.PAUSED, run.App.game.getGameState());
            // Tapping Play and then leaving the app keeps the race paused, and on return the pause
            // screen is shown again.
            run.Do("tap playButton", "leave");
            Assert.Equal(MyGame.GameState.PAUSED, run.App.game.getGameState());
            run.Do("return");
            Assert.NotNull(run.Shown("PauseScreen"));

            string retry = run.Do("tap pauseRetryButton");
            Assert.Contains("Event.Race.Retry Param.Level.ID=2", retry);
            Assert.NotNull(run.Shown("WaitingStartInfo"));

            // A fresh race is started and paused, so Skip is tried from the pause screen; it moves
            // on to level 3.
            run.Do("release", "wait 100", "touch 700 240", "wait 500", "tap pauseButton");
            string skip = run.Do("tap skipButton");
            Assert.Contains("Event.Race.Skip Param.Level.ID=2", skip);
            Assert.Equal(3, run.App.game.getCurrentLevelID());
        }

        [Fact]
        public void SkippingTheLastLevelReturnsToTheMenu()
        {
            // Level 8 is the last of a world, so Skip from the pause screen has no next level and
            // returns to the menu.
            PhoneRun run = desertLevel(8);
            run.Do("back");
            Assert.Contains("page: /SelectLevelPage.xaml", run.Do("tap skipButton"));
        }

        [Fact]
        public void CompletingTheGirlGroupUnlocksAndOffersTheGirlBike()
        {
            PhoneRun run = desertLevel(1);
            // Three stars on world 2 levels 1 to 3 plus a back flip set up the girl bike group so
            // that this race completes it; the back flip value shows its banner at once.
            for (int l = 1; l <= 3; l++) run.App.getData().setLevelNumStars(2, l, 3);
            AchievementsManager.getInstance().setValueForAchievements(AchievementsCatalog.TRICK_BACK_FLIP, 1);
            Assert.Equal("TextBlock achievementDescription \"Do a back flip and get 3 stars\"", run.Shown("achievementDescription"));

            run.Do("tilt -0.1", "touch 700 240");
            // Polls in 100 ms steps for the result screen, giving up after 200 polls, or 20 s.
            for (int i = 0; i < 200 && run.Shown("ResultScreen") == null; i++) run.Do("wait 100");
            Assert.True(AchievementsManager.getInstance().getAchievementGroup(AchievementsGroupsCatalog.BIKE_GIRL).isCompleted());
            // The unlock animation plays first, and the new bike window appears only after it,
            // here within 2100 ms.
            Assert.NotNull(run.Shown("UnlockAnimationGrid"));
            Assert.Null(run.Shown("NewBikeWindow"));
            run.Do("wait 2100");
            Assert.Null(run.Shown("UnlockAnimationGrid"));
            Assert.Equal("TextBlock BikeName \"Girl Bike\"", run.Shown("BikeName"));
            Assert.Equal("TextBlock achText1 \"Get 12 stars\"", run.Shown("achText1"));
            Assert.NotNull(run.Shown("achCheckMarked2"));

            // Use it selects the girl bike in the saved data; the next level then builds a girl
            // bike and the scene director draws its sprite.
            run.Do("tap useItButton");
            Assert.Null(run.Shown("NewBikeWindow"));
            Assert.Equal(Bike.BikeType.GIRL, run.App.getData().checkSelectedBike());
            run.Do("tap nextButton", "wait 100");
            Assert.Equal(Bike.BikeType.GIRL, bike(run).getType());
            object director = field<object>(run.App.game, "sceneDirector");
            Assert.Same(field<object>(director, "bikeGirlSprite"), field<object>(director, "bikeToDrawSprite"));

            // Restart keeps storage but drops the achievement singleton, so the completed group is
            // read back from saved data.
            run = PhoneRun.Restart();
            Assert.True(AchievementsManager.getInstance().getAchievementGroup(AchievementsGroupsCatalog.BIKE_GIRL).isCompleted());
        }

        [Fact]
        public void AchievementBannersShowOneAtATime()
        {
            PhoneRun run = desertLevel(1);
            AchievementsManager achievements = AchievementsManager.getInstance();
            // Two achievements are set at once, and their banners queue instead of replacing each
            // other.
            achievements.setValueForAchievements(AchievementsCatalog.TRICK_WHEELY, 1);
            achievements.setValueForAchievements(AchievementsCatalog.TRICK_FRONT_FLIP, 2);
            Assert.Equal("TextBlock achievementDescription \"Race 100% wheely and get 3 stars\"", run.Shown("achievementDescription"));
            // At 2 s the first banner is still up; by 3.1 s the second has replaced it.
            run.Do("wait 2000");
            Assert.Equal("TextBlock achievementDescription \"Race 100% wheely and get 3 stars\"", run.Shown("achievementDescription"));
            run.Do("wait 1100");
            Assert.Equal("TextBlock achievementDescription \"Do 2 front flips and get 3 stars\"", run.Shown("achievementDescription"));

            // A banner due while another page is up is passed over, and later ones still show.
            AchievementGroup girl = achievements.getAchievementGroup(AchievementsGroupsCatalog.BIKE_GIRL);
            achievements.showAchievement(girl.getAchievements()[1]);
            run.Do("back", "tap pauseMenuButton", "wait 3100");
            // This run started from level 1, so level 2 is unlocked here before its button is
            // tapped.
            run.App.getData().unlockLevel(1, 2);
            run.Do("tap buttonLevel2");
            achievements.showAchievement(girl.getAchievements()[0]);
            Assert.Equal("TextBlock achievementDescription \"Get 12 stars\"", run.Shown("achievementDescription"));
        }

        [Fact]
        public void EngineSoundsFollowTheBikeAndOtherMusicSilencesThem()
        {
            PhoneRun run = desertLevel(1);
            // Carriage returns are stripped so the searches ending in \n match either line ending.
            string sounds = run.Do("tilt -0.1", "touch 700 240", "wait 8000").Replace("\r", "");
            int low = sounds.IndexOf("sound: play Sounds/rot_baixa\n"), slow = sounds.IndexOf("sound: play Sounds/rot_media\n");
            int accelerating = sounds.IndexOf("sound: play Sounds/rot_media_alta\n"), fast = sounds.IndexOf("sound: play Sounds/rot_alta\n");
            int slowing = sounds.IndexOf("sound: play Sounds/rot_alta_media\n");
            // The engine sounds must appear in this order as the bike speeds up and then eases
            // off; the whole output is the failure message.
            Assert.True(0 <= low && low < slow && slow < accelerating && accelerating < fast && fast < slowing, sounds);
            // Letting go of the throttle goes back to the lowest engine sound.
            Assert.Contains("sound: play Sounds/rot_baixa", run.Do("release", "wait 100"));

            run = desertLevel(2);
            // With other music playing on the phone, the race plays no sounds at all.
            string silent = run.Do("music on", "tilt -0.1", "touch 700 240", "wait 4000");
            Assert.DoesNotContain("sound: play", silent);
        }

        [Fact]
        public void RaceCountersAreLoggedAndSurviveARestart()
        {
            PhoneRun run = desertLevel(2);
            // Opening the level counts one race, and Retry from the pause screen counts another.
            Assert.Equal(1, run.App.getAnalytics().getNumRaces());
            run.Do("touch 700 240", "wait 100", "tap pauseButton", "tap pauseRetryButton");
            Assert.Equal(2, run.App.getAnalytics().getNumRaces());

            run = PhoneRun.Restart();
            run.App.getData().unlockLevel(1, 2);
            string again = run.Do("tap singlePlayerButton", "tap buttonDesert", "tap buttonLevel2");
            // The counters come back from storage after the restart: this third opening of level 2
            // makes TimesPlayed and NumRaces 3, and the app has been opened twice.
            Assert.Contains("Event.Race.Start Param.Level.ID=2 Param.World.ID=1 Param.Level.TimesPlayed=3 Param.NumRaces.Single=3", again);
            Assert.Equal(2, run.App.getAnalytics().getNumTimesAppOpened());
        }

        [Fact]
        public void EachFrameDrawsTheSceneWithTheCameraOnTheBike()
        {
            PhoneRun run = desertLevel(2);
            run.Do("wait 33");
            string waiting = run.Do("show");
            // The waiting screen already draws, so after one frame show reports a nonzero draw
            // count.
            Assert.DoesNotContain("draw calls: 0", waiting);

            run.Do("tilt -0.1", "touch 700 240", "wait 3000");
            // The scene director's camera is read by reflection and cast to Camera.
            object camera = field<object>(field<object>(run.App.game, "sceneDirector"), "camera");
            float lookAt = ((Camera)camera).getLookAtPosition().x;
            // After 3 s of racing the camera looks within 2 units of the chassis and past x=3, so
            // it has moved with the bike instead of staying at the start.
            Assert.InRange(lookAt, bike(run).getChassisPosition().x - 2f, bike(run).getChassisPosition().x + 2f);
            Assert.True(lookAt > 3f);
        }
    }
}
