/*
 * Shows and edits the stored music volume, the sound-effect volume and the choice of whether the
 * game may stop music from other apps. On arrival it loads the saved values into the sliders, and
 * each slider change writes its value back to GameData. While another app holds the media player
 * and stopping it is not allowed, the sliders are disabled and their labels hidden.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Xna.Framework.Media;

namespace BikeraceWP
{
    public partial class SettingsPage : PhoneApplicationPage
    {
        public SettingsPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The checkbox is nullable, so an indeterminate or null state is saved as false. Saving
        /// the choice also clears the remember-choice flag.
        /// </summary>
        private void ButtonCanStopExternalMusic_Click(object sender, RoutedEventArgs e)
        {
            var checkBoxButton = sender as CheckBox;
            (Application.Current as App).getData().setCanStopExternalMusic(checkBoxButton.IsChecked.HasValue && checkBoxButton.IsChecked.Value);
            (Application.Current as App).getData().setRememberCanStopChoice(false);

            // The branch uses the value read back from GameData, not the checkbox state.
            bool canStopExternalMusic = (Application.Current as App).getData().checkCanStopExternalMusic();
            if (!canStopExternalMusic) {
                if (!MediaPlayer.GameHasControl) {
                    MusicVolumeSlider.IsEnabled = false;
                    SoundFXVolumeSlider.IsEnabled = false;
                    MusicVolumeLabel.Visibility = System.Windows.Visibility.Collapsed;
                    SoundFXVolumeLabel.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            else {
                try {
                    // Stops the other app's music only when the game does not already own
                    // playback; any exception from Stop is ignored, and the sliders are enabled
                    // either way.
                    if (!MediaPlayer.GameHasControl) MediaPlayer.Stop();
                } catch (Exception) {}

                MusicVolumeSlider.IsEnabled = true;
                SoundFXVolumeSlider.IsEnabled = true;
                MusicVolumeLabel.Visibility = System.Windows.Visibility.Visible;
                SoundFXVolumeLabel.Visibility = System.Windows.Visibility.Visible;
            }
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // Setting Value raises ValueChanged when the value changes, so the slider handlers may
            // run here and write the same value back.
            MusicVolumeSlider.Value = (Application.Current as App).getData().getMusicVolume();
            SoundFXVolumeSlider.Value = (Application.Current as App).getData().getSoundFXVolume();

            // Labels are set directly because ValueChanged does not fire when the stored value
            // equals the slider's current value.
            MusicVolumeLabel.Text = string.Format("{0}%", (int)MusicVolumeSlider.Value);
            SoundFXVolumeLabel.Text = string.Format("{0}%", (int)SoundFXVolumeSlider.Value);

            (Application.Current as App).getAnalytics().onEnterOptions();

            (Application.Current as App).showExternalMusicPopupIfNecessary(this);

            // Applies the same lock-out as the checkbox handler, so a revisit reflects the saved
            // choice.
            if (!MediaPlayer.GameHasControl && !(Application.Current as App).getData().checkCanStopExternalMusic())
            {
                MusicVolumeSlider.IsEnabled = false;
                SoundFXVolumeSlider.IsEnabled = false;
                MusicVolumeLabel.Visibility = System.Windows.Visibility.Collapsed;
                SoundFXVolumeLabel.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The integer cast truncates the value, so 74.6 is stored as 74.
        /// </summary>
        private void MusicVolumeSliderChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                MusicVolumeLabel.Text = string.Format("{0}%", (int)e.NewValue);
            });

            (Application.Current as App).getData().setMusicVolume((int)e.NewValue);
            // MediaPlayer.Volume expects 0 to 1, so a slider value of 75 becomes 0.75.
            MediaPlayer.Volume = (int)e.NewValue / 100f;
            // Checks the saved data after every change to decide whether to play or pause menu
            // music.
            if ((Application.Current as App).getData().checkMusicAllowed())
            {
                (Application.Current as App).getAudio().playMenuMusic();
            }
            else
            {
                (Application.Current as App).getAudio().pauseMenuMusic();
            }
        }

        /// <summary>
        /// Only saves the value and updates the label; sound effects are not played or changed
        /// here.
        /// </summary>
        private void SoundFXVolumeSliderChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                SoundFXVolumeLabel.Text = string.Format("{0}%", (int)e.NewValue);
            });

            (Application.Current as App).getData().setSoundFXVolume((int)e.NewValue);
        }
        protected override void OnOrientationChanged(OrientationChangedEventArgs e)
        {
            base.OnOrientationChanged(e);
            (Application.Current as App).showExternalMusicPopupIfNecessary(this);
        }

    }
}
