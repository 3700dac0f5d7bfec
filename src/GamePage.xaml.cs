/*
 * Hosts the race itself, sharing the XNA graphics device with the Silverlight page so that each
 * GameTimer tick advances and draws the game held by App. Arriving on the page turns device
 * sharing on, builds App's sprite batch, loads the texture for the selected world, initialises the
 * engine's device hook and starts the timer. Leaving stops the timer, turns sharing off, releases
 * the hook, silences sound effects and pauses a game that is still running. The XAML overlays are
 * rendered into a texture that tracks the page size and is drawn beneath the game. The public
 * methods onStartLevel, onStartRunning, onFinishLine and ShowUnlockAnimation switch overlays for
 * each phase of a level.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using BikeraceWP.bikerace;
using BikeraceWP.levels;
using System.Windows.Media.Imaging;

namespace BikeraceWP
{
    public partial class GamePage : PhoneApplicationPage
    {

        /// <summary>
        /// Taken from App in the constructor, so textures load through the application-wide content
        /// manager.
        /// </summary>
        private ContentManager contentManager;
        /// <summary>
        /// Drives both game logic and drawing; it runs only between OnNavigatedTo and
        /// OnNavigatedFrom.
        /// </summary>
        private GameTimer timer;
        public bikerace.Bike.BikeType bikeType;
        /// <summary>
        /// Holds the XAML tree rendered to a texture each tick; it is created or replaced in
        /// XNARendering_LayoutUpdated once the page has a real size.
        /// </summary>
        private UIElementRenderer elementRenderer;

        public GamePage()
        {
            InitializeComponent();

          // get the content manager from the application
            contentManager = (Application.Current as App).Content;

            timer = new GameTimer();
            // A zero interval gives no fixed step, so each tick passes its measured elapsed time
            // to the game instead.
            timer.UpdateInterval = TimeSpan.FromTicks(0);
            timer.Update += OnUpdate;        

            // Layout events are where the page size becomes known, so the UI renderer is built
            // there rather than here.
            LayoutUpdated += new EventHandler(XNARendering_LayoutUpdated);        
        }

        // Run when page is displayed.
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Tell the graphics device to share resources
            Microsoft.Xna.Framework.Graphics.GraphicsDeviceExtensions.SetSharingMode(
                SharedGraphicsDeviceManager.Current.GraphicsDevice, true);

            // Initialise the SpriteBatch using the GraphicsDevice from the SharedGraphicsDeviceManager
            (Application.Current as App).spriteBatch = 
                new SpriteBatch(SharedGraphicsDeviceManager.Current.GraphicsDevice);


            // Get the texture
            switch ((Application.Current as App).selectedWorld)
            {
                case 2:  
                    (Application.Current as App).texture = contentManager.Load<Texture2D>("Images\\Textures\\bikerace_textura2b"); 
                    break;
                case 3:  
                    (Application.Current as App).texture = contentManager.Load<Texture2D>("Images\\Textures\\bikerace_textura3b");
                    break;
                case 4: 
                    (Application.Current as App).texture = contentManager.Load<Texture2D>("Images\\Textures\\bikerace_textura4b");
                    break;
                case 5:  
                    (Application.Current as App).texture = contentManager.Load<Texture2D>("Images\\Textures\\bikerace_textura5b");
                    break;
                case 6:  
                    (Application.Current as App).texture = contentManager.Load<Texture2D>("Images\\Textures\\bikerace_textura6b");
                    break;
                // World 7 has no texture of its own and loads the same asset as world 1.
                case 7: 
                    (Application.Current as App).texture = contentManager.Load<Texture2D>("Images\\Textures\\bikerace_textura1b");
                    break;
                case 1:
                default: 
                    (Application.Current as App).texture = contentManager.Load<Texture2D>("Images\\Textures\\bikerace_textura1b"); 
                    break;
            }

            //Register this instance to get graphics device events.
            BikeraceWP.engine.scene.GraphicsDeviceManager.init();

            // The timer starts only after the texture and sprite batch exist, because the first
            // tick draws with both.
            timer.Start();  // Start the timer
            base.OnNavigatedTo(e);

            // Only the two landscape orientations change the flag; in any other orientation it
            // keeps its previous value.
            if (this.Orientation == PageOrientation.LandscapeLeft)
            {
                (Application.Current as App).orientationLandscapeLeft = true;
            }
            else if (this.Orientation == PageOrientation.LandscapeRight)
            {
                (Application.Current as App).orientationLandscapeLeft = false;
            }
        }

    
        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            // The timer is stopped first so no tick draws while sharing is being switched off.
            timer.Stop(); // Stop the timer
            // Tell the graphics device not to share resources
            Microsoft.Xna.Framework.Graphics.GraphicsDeviceExtensions.SetSharingMode(
                SharedGraphicsDeviceManager.Current.GraphicsDevice, false);

            //Remove this class of graphics device event receipt.
            BikeraceWP.engine.scene.GraphicsDeviceManager.release();

            (Application.Current as App).getAudio().stopAllSoundFx();

            base.OnNavigatedFrom(e);

            // Pausing through the button handler also shows the pause overlay, so a player who
            // returns finds the game paused rather than running.
            if ((Application.Current as App).getGame().getGameState() == MyGame.GameState.RUNNING)
            {
                ButtonPause_Click(pauseButton, new System.Windows.RoutedEventArgs());
            }
        }

		    
	    /// <summary>
	    /// Each tick both steps the game and draws it. The UI is rendered to a texture first and
	    /// drawn as the background, so the game's primitives appear on top of the XAML controls.
	    /// The sprite batch draws immediately, not at End, so it does not paint over the game.
	    /// </summary>
	    private void OnUpdate(object sender, GameTimerEventArgs e)
	    { 
		    (Application.Current as App).game.run(e.ElapsedTime.Milliseconds);

	        // Draw the UIElement
            elementRenderer.Render();

            // Draw the texture containing the UIElement
            (Application.Current as App).spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
		    (Application.Current as App).spriteBatch.Draw(elementRenderer.Texture, Vector2.Zero, Color.White);
            // This must come after the UI is drawn and before the game draws, so primitives are
            // drawn with their own states rather than the ones the sprite batch has just set.
            BikeraceWP.engine.scene.GraphicsDeviceManager.SetupToDrawPrimitives();
            (Application.Current as App).game.draw(e.ElapsedTime.Milliseconds);
            (Application.Current as App).spriteBatch.End();
        }

        private void OnDraw(object sender, GameTimerEventArgs e)
        {
        }

 
        private void XNARendering_LayoutUpdated(object sender, EventArgs e)
        {
            // Before the first layout the size is zero and there is nothing to render into.
            if (this.ActualWidth == 0 || this.ActualHeight == 0)
            {
                return;
            }

            // A renderer of the same size is kept; a flip between the two landscape orientations,
            // for example 800×480 to 800×480, returns here.
            if (elementRenderer != null && elementRenderer.Texture != null && elementRenderer.Texture.Width == (int)ActualWidth && elementRenderer.Texture.Height == (int)ActualHeight)
            {
                return;
            }

            if (elementRenderer != null)
            {
                elementRenderer.Dispose();
            }

            // The old renderer is disposed above before this one replaces it, so only one render
            // texture is held at a time.
            elementRenderer = new UIElementRenderer(this, (int)ActualWidth, (int)ActualHeight);
        }

        /// <summary>
        /// The flag is set to true first and cleared only for LandscapeRight, so every other
        /// orientation counts as left.
        /// </summary>
        protected override void OnOrientationChanged(OrientationChangedEventArgs e)
        {
            (Application.Current as App).orientationLandscapeLeft = true;
            if (e.Orientation == PageOrientation.LandscapeRight)
            {
                (Application.Current as App).orientationLandscapeLeft = false;
            }
            base.OnOrientationChanged(e);
        }

        #region Event handlers    

        #region Result Screen

        /// <summary>
        /// The overlay is hidden before the retry request so it does not stay over the restarted
        /// level.
        /// </summary>
        private void ButtonRetry_Click(object sender, RoutedEventArgs e)
        {
            ResultScreen.Visibility = Visibility.Collapsed;
            (Application.Current as App).game.requestRetryLevel(true);
        }

        private void ButtonMenu_Click(object sender, RoutedEventArgs e)
        {
            try 
            {
                NavigationService.GoBack();
            } catch (Exception)
            {
                // NOT GOOD, IF NOT USED IT CRASHES
            }            
        }

        private void ButtonNext_Click(object sender, RoutedEventArgs e)
        {
            ResultScreen.Visibility = Visibility.Collapsed;

            // A false result from the game means no next level was loaded, so the page falls back
            // to the menu.
            if (! (Application.Current as App).game.requestLoadNextLevel(false))
            {
                ButtonMenu_Click(this.menuButton, new RoutedEventArgs());
            }
        }

        private void ButtonSkip_Click(object sender, RoutedEventArgs e)
        {
            ResultScreen.Visibility = Visibility.Collapsed;

            // Same as Next, but passes true to the request.
            if (!(Application.Current as App).game.requestLoadNextLevel(true))
            {
                ButtonMenu_Click(this.menuButton, new RoutedEventArgs());
            }
        }

        #endregion

        #region Pause Screen

        /// <summary>
        /// Public because OnNavigatedFrom and OnBackKeyPress also call it; it pauses audio as well
        /// as the game.
        /// </summary>
        public void ButtonPause_Click(object sender, RoutedEventArgs e)
        {
            (Application.Current as App).game.pause();
            (Application.Current as App).getAudio().pauseAll();
            PauseScreen.Visibility = Visibility.Visible;
        }

        private void ButtonPlay_Click(object sender, RoutedEventArgs e)
        {
            // Resuming restarts only the game here; audio paused in ButtonPause_Click gets no call
            // from this handler.
            PauseScreen.Visibility = Visibility.Collapsed;
            (Application.Current as App).game.resume();
        }

        #endregion

        /// <summary>
        /// Resets every overlay at the start of a level; the pause button stays hidden until
        /// onStartRunning.
        /// </summary>
        public void onStartLevel()
        {
            pauseButton.Visibility = Visibility.Collapsed;
            PauseScreen.Visibility = Visibility.Collapsed;
            ResultScreen.Visibility = Visibility.Collapsed;
            NewBikeWindow.Visibility = Visibility.Collapsed;

            WaitingStartInfo.Visibility = Visibility.Visible;

            UnlockAnimationGrid.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Swaps the waiting prompt for the pause button once the run begins.
        /// </summary>
        public void onStartRunning()
        {
            pauseButton.Visibility = Visibility.Visible;
            WaitingStartInfo.Visibility = Visibility.Collapsed;
        }

        public void onFinishLine(int numStars, float runningTime, float bestTime, float timeForNext)
        {
            pauseButton.Visibility = Visibility.Collapsed;

            // Only level IDs 1 to 8 have a banner; any other ID leaves the image from before.
            int levelId = (Application.Current as App).game.getCurrentLevelID();
            switch (levelId)
            {
                case 1: numLevelImage.Source = new BitmapImage(new Uri("Images/GamePage/ResultScreen/BR_levelcleared_txt_1.png", UriKind.Relative));
                    break;
                case 2: numLevelImage.Source = new BitmapImage(new Uri("Images/GamePage/ResultScreen/BR_levelcleared_txt_2.png", UriKind.Relative));
                    break;
                case 3: numLevelImage.Source = new BitmapImage(new Uri("Images/GamePage/ResultScreen/BR_levelcleared_txt_3.png", UriKind.Relative));
                    break;
                case 4: numLevelImage.Source = new BitmapImage(new Uri("Images/GamePage/ResultScreen/BR_levelcleared_txt_4.png", UriKind.Relative));
                    break;
                case 5: numLevelImage.Source = new BitmapImage(new Uri("Images/GamePage/ResultScreen/BR_levelcleared_txt_5.png", UriKind.Relative));
                    break;
                case 6: numLevelImage.Source = new BitmapImage(new Uri("Images/GamePage/ResultScreen/BR_levelcleared_txt_6.png", UriKind.Relative));
                    break;
                case 7: numLevelImage.Source = new BitmapImage(new Uri("Images/GamePage/ResultScreen/BR_levelcleared_txt_7.png", UriKind.Relative));
                    break;
                case 8: numLevelImage.Source = new BitmapImage(new Uri("Images/GamePage/ResultScreen/BR_levelcleared_txt_8.png", UriKind.Relative));
                    break;
            }

            // Stars light from the left: numStars 2 lights stars 1 and 2 and dims star 3, while 0
            // or less dims all three.
            if (numStars >= 1)
            {
                starImage1.Source = new BitmapImage(new Uri("Images/GamePage/ResultScreen/BR_levelcleared_estrela-acesa.png", UriKind.Relative));

                if (numStars >= 2)
                {
                    starImage2.Source = new BitmapImage(new Uri("Images/GamePage/ResultScreen/BR_levelcleared_estrela-acesa.png", UriKind.Relative));

                    if (numStars >= 3)
                    {
                        starImage3.Source = new BitmapImage(new Uri("Images/GamePage/ResultScreen/BR_levelcleared_estrela-acesa.png", UriKind.Relative));
                    }
                    else
                    {
                        starImage3.Source = new BitmapImage(new Uri("Images/GamePage/ResultScreen/BR_levelcleared_estrela-apagada.png", UriKind.Relative));
                    }
                }
                else
                {
                    starImage2.Source = new BitmapImage(new Uri("Images/GamePage/ResultScreen/BR_levelcleared_estrela-apagada.png", UriKind.Relative));
                    starImage3.Source = new BitmapImage(new Uri("Images/GamePage/ResultScreen/BR_levelcleared_estrela-apagada.png", UriKind.Relative));
                }
            } 
            else
            {
                starImage1.Source = new BitmapImage(new Uri("Images/GamePage/ResultScreen/BR_levelcleared_estrela-apagada.png", UriKind.Relative));
                starImage2.Source = new BitmapImage(new Uri("Images/GamePage/ResultScreen/BR_levelcleared_estrela-apagada.png", UriKind.Relative));
                starImage3.Source = new BitmapImage(new Uri("Images/GamePage/ResultScreen/BR_levelcleared_estrela-apagada.png", UriKind.Relative));
            }
            

            // N1 gives one decimal place, padded to at least three characters: 12.345 shows "12.3"
            // and 5 shows "5.0".
            timeText.Text = "Your time: " + String.Format("{0,3:N1}", runningTime);

            // With every star earned there is no next target, so the target line is hidden.
            if (numStars >= Level.STARS_PER_LEVEL)
            {
                bestTimeText.Visibility = Visibility.Collapsed;
            }
            else
            {
                // The count shown is the next star: numStars 0 gives "Time for 1 star", numStars 1
                // gives "Time for 2 stars" with timeForNext.
                string starString = ((numStars == 0) ? "star" : "stars");  
                bestTimeText.Text = "Time for " + (numStars + 1) + " " + starString + ": " + String.Format("{0,3:N1}", timeForNext);
                bestTimeText.Visibility = Visibility.Visible;
            }

            ResultScreen.Visibility = Visibility.Visible;
        }

        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            base.OnBackKeyPress(e);
            // Cancelling after the base call means the hardware back key never leaves the page by
            // itself; each branch below picks the action.
            e.Cancel = true;

            // Order matters: the pause overlay is checked first, then the result overlay, and
            // otherwise back acts as pause.
            if (PauseScreen.Visibility == Visibility.Visible)
            {
                ButtonPlay_Click(new Object(), new RoutedEventArgs());
            }
            else if (ResultScreen.Visibility == Visibility.Visible)
            {
                ButtonMenu_Click(new Object(), new RoutedEventArgs());
            }
            else if (ResultScreen.Visibility == Visibility.Collapsed)
            {
                ButtonPause_Click(pauseButton, new RoutedEventArgs());
            }
        }

        private void DoubleAnimation_Completed_1(object sender, EventArgs e)
        {

        }

        #endregion

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            NewBikeWindow.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Saves the public bikeType field as the selected bike, so that field must be set before
        /// the window appears.
        /// </summary>
        private void ButtonUseIt_Click(object sender, RoutedEventArgs e)
        {
            GameData data = (Application.Current as App).getData();
            data.setSelectedBike(bikeType);
            NewBikeWindow.Visibility = Visibility.Collapsed;
        }

        #region Achievement Unlock Animation

        /// <summary>
        /// Shows the unlock overlay and starts its storyboard; the new-bike window comes only
        /// afterward, via ShowNewBikeScreen.
        /// </summary>
        public void ShowUnlockAnimation()
        {
            UnlockAnimationGrid.Visibility = Visibility.Visible;
            BikeUnlockAnimation.Begin();
        }

        /// <summary>
        /// Has an event-handler signature, so it runs as a callback; it swaps the unlock overlay
        /// for the new-bike window.
        /// </summary>
        private void ShowNewBikeScreen(object sender, EventArgs e)
        {
            UnlockAnimationGrid.Visibility = Visibility.Collapsed;
            NewBikeWindow.Visibility = Visibility.Visible;
        }

        #endregion
    }
}
