/*
 * Checks a fresh start and the menu paths on empty storage. The first test reads the startup
 * output and then loads every world and level in turn through initSinglePlayer. The second walks
 * each page by taps and back presses, reading the page names from the output after each step.
 */
using BikeraceWP.bikerace;
using Microsoft.Phone.Controls;
using Xunit;

namespace BikeraceWP.Tests
{
    public class StartTests
    {
        [Fact]
        public void AppStartsOnTheMainMenuWithEveryLevelLoadable()
        {
            PhoneRun run = PhoneRun.Fresh();
            // Nothing has been taken yet, so this returns everything printed during startup.
            string started = run.Take();
            Assert.Contains("flurry: session start", started);
            Assert.Contains("flurry: event Event.App.Open Param.App.TimesOpen=1", started);
            Assert.Contains("page: /MainPage.xaml", started);
            Assert.Contains("music: play Sounds/Musica_menu", started);
            Assert.IsType<MainPage>(run.App.RootFrame.Content);
            Assert.NotNull(run.Shown("singlePlayerButton"));

            MyGame game = run.App.game;
            // Six worlds of eight levels are loaded in turn on the same game, and each call must
            // leave that level waiting for its start.
            for (int world = 1; world <= 6; world++)
                for (int level = 1; level <= 8; level++)
                {
                    game.initSinglePlayer(world, level);
                    Assert.Equal(world, game.getCurrentWorldID());
                    Assert.Equal(level, game.getCurrentLevelID());
                    Assert.Equal(MyGame.GameState.WAITING_START, game.getGameState());
                }
        }

        [Fact]
        public void EveryPageOpensFromItsMenuPath()
        {
            PhoneRun run = PhoneRun.Fresh();
            Assert.Contains("page: /SelectWorldPage.xaml", run.Do("tap singlePlayerButton"));
            Assert.Contains("page: /SelectLevelPage.xaml", run.Do("tap buttonDesert"));
            string help = run.Do("tap buttonLevel1");
            Assert.Contains("page: /HelpPage.xaml", help);
            // Level 1 stops at the help page, and the game page opens only after that page is
            // closed.
            Assert.DoesNotContain("page: /GamePage.xaml", help);
            Assert.Contains("page: /GamePage.xaml", run.Do("tap exitHelpButton"));
            Assert.NotNull(run.Shown("WaitingStartInfo"));
            Assert.DoesNotContain("draw calls: 0", run.Do("wait 100", "show"));
            // Back on the game page opens the pause screen, whose menu button leads to level
            // selection.
            run.Do("back");
            Assert.Contains("page: /SelectLevelPage.xaml", run.Do("tap pauseMenuButton"));
            Assert.Contains("page: /StorePage.xaml", run.Do("tap storeButton"));
            Assert.NotNull(run.Shown("bike1.ButtonOnOff"));
            Assert.NotNull(run.Shown("bike2.ButtonOnOff"));
            // The three backs go from the store to level selection, world selection and the main
            // menu.
            Assert.Contains("page: /MainPage.xaml", run.Do("back", "back", "back"));
            Assert.Contains("page: /SettingsPage.xaml", run.Do("tap settingsButton"));
            // Fresh storage starts both volumes at 100%.
            Assert.Equal("TextBlock MusicVolumeLabel \"100%\"", run.Shown("MusicVolumeLabel"));
            Assert.Equal("TextBlock SoundFXVolumeLabel \"100%\"", run.Shown("SoundFXVolumeLabel"));
            // Back leaves settings, and back on the main menu closes the app, which ends the phone
            // run.
            Assert.Contains("app: closed", run.Do("back", "back"));
            Assert.True(run.Phone.Ended);
        }
    }
}
