using System;
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Devices;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using BikeraceWP.bikerace;
using BikeraceWP.universal;
using BikeraceWP.Components;
using Microsoft.Xna.Framework.Media;
using System.Windows.Media;
using System.Runtime.CompilerServices;
using System.Windows.Controls.Primitives;

namespace BikeraceWP
{
    public partial class App : Application
    {
        /// <summary>
        /// The XNA rendering and game state fields are shared by the pages through
        /// Application.Current.
        /// </summary>
        public UIElementRenderer elementRenderer;
        public Texture2D texture;
        public SpriteBatch spriteBatch;
        private GameData gameData;
        private GameAudio gameAudio;
        private GameAnalytics gameAnalytics;
        public MyGame game;
        public int selectedWorld;
        public int selectedLevel;
        public bool orientationLandscapeLeft;

        public PhoneApplicationFrame RootFrame { get; private set; }

        public ContentManager Content { get; private set; }

        public GameTimer FrameworkDispatcherTimer { get; private set; }

        public AppServiceProvider Services { get; private set; }

        /// <summary>
        /// A single popup instance is reused each time the external-music question is shown.
        /// </summary>
        public Popup externalMusicPopup = new Popup();


        //window musica
        public bool mustShowExternalMusicPopup = false;
        public bool mustStopExternalMusic = false;

        /// <summary>
        /// Initialization order matters: RootFrame must exist before the Obscured handler is
        /// attached below, and the XNA services must be set up before any page loads content.
        /// </summary>
        public App() : 
            base()
        {
            // Global handler for uncaught exceptions. 
            UnhandledException += Application_UnhandledException;

            InitializeComponent();
            InitializePhoneApplication();
            InitializeXnaApplication();

            // Display the current frame rate counters
            if (Debugger.IsAttached)
            {
                Application.Current.Host.Settings.EnableFrameRateCounter = true;

                // Disable the application idle detection by setting the UserIdleDetectionMode property of the
                // application's PhoneApplicationService object to Disabled.
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }

            // When the phone is obscured, for example by a call or the lock screen, a running race
            // is paused.
            RootFrame.Obscured += this.Obscured;
        }

        /// <summary>
        /// Any failure is swallowed, for example when the current page is not a GamePage or the
        /// game does not exist yet.
        /// </summary>
        public void Obscured(object sender, ObscuredEventArgs e)
        {
            try
            {
                GamePage gamePage = (Application.Current as App).RootFrame.Content as GamePage;
                // Pausing through the page's own button handler keeps the page UI in step with the
                // game state.
                if (game.getGameState() == MyGame.GameState.RUNNING)
                {
                    gamePage.ButtonPause_Click(new object(), new RoutedEventArgs());
                }
            }
            catch (Exception ex) { }
        }

        // Code to execute when the application is launching (eg, from Start)
        // This code will not execute when the application is reactivated
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
            // The game is created only on a fresh launch. On activation the existing instance is
            // kept.
            game = new MyGame(getData(), getAudio(), getAnalytics());

            // Each foreground entry starts an analytics session and logs the open, whether it is a
            // launch or an activation.
            GameAnalytics.startSession();
            getAnalytics().onOpenApp();

            checkIfPlayingExternalMusic();
        }

        // Code to execute when the application is activated (brought to foreground)
        // This code will not execute when the application is first launched
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
            GameAnalytics.startSession();
            getAnalytics().onOpenApp();

            checkIfPlayingExternalMusic();
        }

        /// <summary>
        /// While another app's music holds the player, a remembered choice is applied at once;
        /// otherwise the question is due on the next page that can show it.
        /// </summary>
        public void checkIfPlayingExternalMusic()
        {
            if (!MediaPlayer.GameHasControl)
            {
                if (getData().checkRememberCanStopChoice())
                {
                    if (getData().checkCanStopExternalMusic())
                    {
                        stopExternalMusic();
                    }
                }
                else
                {
                    mustShowExternalMusicPopup = true;
                }
            }
        }

        /// <summary>
        /// Shows the question over the page when it is due. The page ignores input until one of
        /// the answers closes the popup.
        /// </summary>
        public void showExternalMusicPopupIfNecessary(PhoneApplicationPage pageWhereWillBeDisplayed)
        {
            if (mustShowExternalMusicPopup && !externalMusicPopup.IsOpen)
            {
                ExternalMusicDialog dialog = new ExternalMusicDialog();
                dialog.buttonYes.Click += buttonYes_Click;
                dialog.buttonNo.Click += buttonNo_Click;
                dialog.checkboxRemember.Click += checkbox_Click;

                externalMusicPopup.Child = dialog;
                externalMusicPopup.IsOpen = true;
                pageWhereWillBeDisplayed.IsHitTestVisible = false;
            }
        }

        /// <summary>
        /// "No" answer: closes the popup and makes the page under it accept input again.
        /// </summary>
        public void buttonNo_Click(object sender, RoutedEventArgs e)
        {
            externalMusicPopup.IsOpen = false;
            mustShowExternalMusicPopup = false;

            try
            {
                PhoneApplicationPage currentPage = ((PhoneApplicationFrame)((App)Application.Current).RootVisual).Content as PhoneApplicationPage;

                currentPage.IsHitTestVisible = true;
            }
            catch (Exception ex) { }

            // The choice is stored only when the user ticked the remember option.
            if (getData().checkRememberCanStopChoice())
            {
                getData().setCanStopExternalMusic(false);
            }
        }

        /// <summary>
        /// "Yes" answer: same popup handling as "No", but it stops outside music before storing the
        /// choice.
        /// </summary>
        public void buttonYes_Click(object sender, RoutedEventArgs e)
        {
            externalMusicPopup.IsOpen = false;
            mustShowExternalMusicPopup = false;
            try
            {
                PhoneApplicationPage currentPage = ((PhoneApplicationFrame)((App)Application.Current).RootVisual).Content as PhoneApplicationPage;

                currentPage.IsHitTestVisible = true;
            }
            catch (Exception ex) { }

            stopExternalMusic();

            if (getData().checkRememberCanStopChoice())
            {
                getData().setCanStopExternalMusic(true);
            }
        }

        /// <summary>
        /// Acts only while another app owns the media player. Afterwards the game's menu music is
        /// started in its place.
        /// </summary>
        public void stopExternalMusic()
        {
            if (!MediaPlayer.GameHasControl)
            {
                // tocando uma musica externa
                if (MediaPlayer.State == MediaState.Playing)
                {
                    MediaPlayer.Stop();
                }

                getAudio().playMenuMusic();
            }
        }

        public void checkbox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox senderCheckbox = sender as CheckBox;

            // IsChecked is a nullable bool, so comparing with true treats the indeterminate state
            // as unchecked.
            getData().setRememberCanStopChoice(senderCheckbox.IsChecked == true);

        }

        // Code to execute when the application is deactivated (sent to background)
        // This code will not execute when the application is closing
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
            // Pairs with onOpenApp in Launching and Activated.
            getAnalytics().onCloseApp();
        }

        // Code to execute when the application is closing (eg, user hit Back)
        // This code will not execute when the application is deactivated
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        // Code to execute if a navigation fails
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // A navigation has failed; break into the debugger
                Debugger.Break();
            }
        }

        // Code to execute on Unhandled Exceptions
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // An unhandled exception has occurred; break into the debugger
                Debugger.Break();
            }

            // Every unhandled exception is reported to analytics, even when a debugger is
            // attached.
            getAnalytics().onError("Unknown Location", "Unhandled Excepction", e.ExceptionObject);
        }

        #region Phone application initialization

        // Avoid double-initialization
        private bool phoneApplicationInitialized = false;

        // Do not add any additional code to this method
        private void InitializePhoneApplication()
        {
            if (phoneApplicationInitialized)
                return;

            // Create the frame but don't set it as RootVisual yet; this allows the splash
            // screen to remain active until the application is ready to render.
            RootFrame = new PhoneApplicationFrame();
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // Handle navigation failures
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // Ensure we don't initialize again
            phoneApplicationInitialized = true;
        }

        // Do not add any additional code to this method
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // Set the root visual to allow the application to render
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Remove this handler since it is no longer needed
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        /// <summary>
        /// XNA content loading needs an IGraphicsDeviceService, which is found among the
        /// application lifetime objects.
        /// </summary>
        private void InitializeXnaApplication()
        {
            Services = new AppServiceProvider();

            // Look up the registered IGraphicsDeviceService service
            foreach (var obj in this.ApplicationLifetimeObjects)
            {
                IGraphicsDeviceService graphicsDeviceService = obj as IGraphicsDeviceService;
                if (null != graphicsDeviceService)
                {
                    // If it is, store it
                    Services.AddService(typeof(IGraphicsDeviceService), graphicsDeviceService);
                }
            }

            // Initialize the content manager
            Content = new ContentManager(Services, "Content");

            // Start the game loop
            FrameworkDispatcherTimer = new GameTimer();
            // FrameworkDispatcher.Update must run every frame for XNA audio and media to work
            // inside a Silverlight app.
            FrameworkDispatcherTimer.FrameAction +=FrameworkDispatcherFrameAction;
            FrameworkDispatcherTimer.Start();
        }

        private void FrameworkDispatcherFrameAction(object sender, EventArgs e)
        {
            FrameworkDispatcher.Update();
        }

        #endregion

        /// <summary>
        /// Lazy singletons. Synchronized stops two threads from each building their own instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public GameData getData()
        {
            if (gameData == null)
            {
                // Saved data is loaded once, on first access.
                gameData = new GameData(false);
                gameData.loadData();
            }

            return gameData;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public GameAudio getAudio()
        {
            if (gameAudio == null)
            {
                // Audio depends on the game data, so getData runs first.
                gameAudio = new GameAudio(getData());
            }

            return gameAudio;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public GameAnalytics getAnalytics()
        {
            if (gameAnalytics == null)
            {
                gameAnalytics = new GameAnalytics();
            }

            return gameAnalytics;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public MyGame getGame()
        {
            return game;
        }
    }
}
