/*
 * When an achievement group is completed, fills the unlock panel of the current GamePage. It shows
 * up to three rows of check marks and descriptions, one per achievement in the group, and the bike
 * name and picture chosen by the group id, then starts the unlock animation. Any exception is
 * swallowed, so nothing is shown when it fails. That includes the frame content not being a
 * GamePage: a non-page gives null and fails on first use, and another page type fails the cast.
 */
using System;
using System.Windows;
using Microsoft.Phone.Controls;
using BikeraceWP.bikerace;

namespace BikeraceWP.bikerace.Achievements
{
    class AchievementCompletedDelegate : IAchievementCompletedDelegate
    {
        public void hasCompletedAchievementGroup(AchievementGroup g)
        {
            try
            {
                // try get level end panel
                GamePage gamePage = (GamePage)((((App)Application.Current).RootFrame).Content as PhoneApplicationPage); ;

                // The size decides how many of the three fixed rows are filled.
                int achievementsSize = g.getAchievements().Count;

                // Every row is hidden first, so rows left over from an earlier group with more
                // achievements do not stay visible. For example, a group of two shows rows 1 and 2
                // and keeps row 3 collapsed.
                gamePage.achCheck1.Visibility = System.Windows.Visibility.Collapsed;
                gamePage.achCheck2.Visibility = System.Windows.Visibility.Collapsed;
                gamePage.achCheck3.Visibility = System.Windows.Visibility.Collapsed;

                gamePage.achCheckMarked1.Visibility = System.Windows.Visibility.Collapsed;
                gamePage.achCheckMarked2.Visibility = System.Windows.Visibility.Collapsed;
                gamePage.achCheckMarked3.Visibility = System.Windows.Visibility.Collapsed;

                gamePage.achText1.Visibility = System.Windows.Visibility.Collapsed;
                gamePage.achText2.Visibility = System.Windows.Visibility.Collapsed;
                gamePage.achText3.Visibility = System.Windows.Visibility.Collapsed;

                // The tests are cumulative: a size of 3 passes all three. A group with more than
                // three achievements shows only its first three descriptions.
                if(achievementsSize >= 1)
                {
                    gamePage.achCheck1.Visibility = System.Windows.Visibility.Visible;
                    gamePage.achCheckMarked1.Visibility = System.Windows.Visibility.Visible;
                    gamePage.achText1.Visibility = System.Windows.Visibility.Visible;
                    gamePage.achText1.Text = g.getAchievements()[0].getDescription();
                }
                if(achievementsSize >= 2)
                {
                    gamePage.achCheck2.Visibility = System.Windows.Visibility.Visible;
                    gamePage.achCheckMarked2.Visibility = System.Windows.Visibility.Visible;
                    gamePage.achText2.Visibility = System.Windows.Visibility.Visible;
                    gamePage.achText2.Text = g.getAchievements()[1].getDescription();
                }
                if(achievementsSize >= 3) //AINDA NAO TEM MAIS DE 3 MAS JA FICA IMPLEMENTADO
                {
                    gamePage.achCheck3.Visibility = System.Windows.Visibility.Visible;
                    gamePage.achCheckMarked3.Visibility = System.Windows.Visibility.Visible;
                    gamePage.achText3.Visibility = System.Windows.Visibility.Visible;
                    gamePage.achText3.Text = g.getAchievements()[2].getDescription();
                }


                // The == operator on strings compares content in C#. Any group id other than the
                // two bike groups falls through to the regular bike, with its own name and
                // picture.
                if (g.getId() == AchievementsGroupsCatalog.BIKE_GIRL)
                {
                    gamePage.bikeType = Bike.BikeType.GIRL;
                    gamePage.BikeName.Text = "Girl Bike";
                    // The same picture goes to the static image and to the one used by the unlock
                    // animation.
                    gamePage.BikeImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Images/StorePage/shop_girl.png", UriKind.Relative)); ;
                    gamePage.BikeImageAnimation.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Images/StorePage/shop_girl.png", UriKind.Relative)); ;
                }
                else if (g.getId() == AchievementsGroupsCatalog.BIKE_ACROBATIC)
                {
                    gamePage.bikeType = Bike.BikeType.ACROBATIC;
                    gamePage.BikeName.Text = "Acrobatic Bike";
                    gamePage.BikeImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Images/StorePage/shop_acrobat.png", UriKind.Relative)); ;
                    gamePage.BikeImageAnimation.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Images/StorePage/shop_acrobat.png", UriKind.Relative)); ;
                }
                else //default
                {
                    gamePage.bikeType = Bike.BikeType.REGULAR;
                    gamePage.BikeName.Text = "Regular Bike";
                    gamePage.BikeImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Images/StorePage/shop_principal.png", UriKind.Relative)); ;
                    gamePage.BikeImageAnimation.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Images/StorePage/shop_principal.png", UriKind.Relative)); ;
                }

                // Runs only after the texts and images are set, so the animation plays with the
                // new content.
                gamePage.ShowUnlockAnimation();

            }
            catch (System.Exception  ex)
            {

            }
        }
    }
}
