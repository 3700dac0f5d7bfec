/*
 * Main menu page: its buttons navigate to the game page, the world selection page and the settings
 * page. On each arrival it starts the menu music through the App's audio object and, in landscape,
 * asks the App to show the external-music popup when needed. Orientation changes ask again.
 */
using System;
using System.Windows;
using Microsoft.Phone.Controls;

namespace BikeraceWP
{
    public partial class MainPage : PhoneApplicationPage
    {
        public MainPage()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }

        private void singlePlayerButton_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/SelectWorldPage.xaml", UriKind.Relative));
        }
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            (Application.Current as App).getAudio().playMenuMusic();
            // Arrival checks the popup only in landscape, while OnOrientationChanged checks it
            // again after every turn.
            if (this.Orientation == PageOrientation.LandscapeLeft || this.Orientation == PageOrientation.LandscapeRight)
            {
                (Application.Current as App).showExternalMusicPopupIfNecessary(this);
            }
        }

        private void ButtonSettings_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/SettingsPage.xaml", UriKind.Relative));
        }

        protected override void OnOrientationChanged(OrientationChangedEventArgs e)
        {
            base.OnOrientationChanged(e);
            (Application.Current as App).showExternalMusicPopupIfNecessary(this);
        }
	}
}
