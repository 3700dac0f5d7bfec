/*
 * Help screen shown over the game: leaving it tells the game that help is closed and moves on to
 * the game page, and it keeps its own entry out of the back history.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Net.NetworkInformation;
using Microsoft.Xna.Framework.Media;

namespace BikeraceWP
{
    public partial class HelpPage : PhoneApplicationPage
    {
           
        
        public HelpPage()
        {
            InitializeComponent();

        }
        
        
        /// <summary>
        /// The game is told first so it is in its post-help state before the game page appears
        /// again.
        /// </summary>
        private void onExitHelp(object sender, RoutedEventArgs e)
        {
            (Application.Current as App).game.onExitHelp();
             NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);

            // Prevent the back button from "putting back" pages in the journal; going back has
            // already taken this page's entry.
            if (e.NavigationMode != System.Windows.Navigation.NavigationMode.Back)
            {
                this.NavigationService.RemoveBackEntry();
            }
        }
       
    }
}
