/*
 * A store card for one bike, tied to shared GameData and the achievements manager. The BikeType
 * string property is mapped to a Bike.BikeType value that update and the click handler use. update
 * reads the bike's achievement group, unlocks the bike in GameData once that group is completed,
 * then shows up to three achievement rows, the shop image and the on/off toggle. Clicking the
 * toggle changes the selected bike in GameData. It then asks the current StorePage to refresh
 * every card, so that only the chosen bike shows as checked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using BikeraceWP.bikerace;
using BikeraceWP.bikerace.Achievements;
using Microsoft.Phone.Controls;

namespace BikeraceWP.Components
{
    public partial class StoreCard : UserControl
    {
        
        /// <summary>
        /// Enum form of the BikeType string. It is passed to GameData for unlock, lock and
        /// selection checks, and stays REGULAR until BikeType is assigned.
        /// </summary>
        public Bike.BikeType bikeType;
        
        
        public StoreCard()
        {
            InitializeComponent();
            
        }
        
        /// <summary>
        /// Called when the Title is changed
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void TitleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Called when the BikeType is changed
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void BikeTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
        
        /// <summary>
        /// Backing value for the Title property
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(StoreCard), new PropertyMetadata("", TitleChanged));
        
        /// <summary>
        /// Gets or sets the Title text
        /// </summary>
        public string Title
        {
            get 
            {                
                return (string)GetValue(TitleProperty); 
            }
            set 
            { 
                SetValue(TitleProperty, value);
                // Copies the title into the bikeName text element as well as storing it in the
                // dependency property.
                this.bikeName.Text = value;
            }
        }
        
        /// <summary>
        /// Backing value for the BikeType property
        /// </summary>
        public static readonly DependencyProperty BikeTypeProperty =
            DependencyProperty.Register("BikeType", typeof(string), typeof(StoreCard), new PropertyMetadata("", BikeTypeChanged));

        /// <summary>
        /// Gets or sets the BikeType text
        /// </summary>
        public string BikeType
        {
            get
            {
                return (string)GetValue(BikeTypeProperty);
            }
            set
            {
                // The bikeType enum is set only here; an unknown string falls back to REGULAR.
                SetValue(BikeTypeProperty, value);
                switch (value)
                {
                    case "ACROBATIC":
                        this.bikeType = Bike.BikeType.ACROBATIC;
                        break;
                    case "GIRL":
                        this.bikeType = Bike.BikeType.GIRL;
                        break; 
                    default:
                        this.bikeType = Bike.BikeType.REGULAR;
                        break;
                }
                
            }
        }

        /// <summary>
        /// Rebuilds the card from GameData and the bike's achievement group. Call it after BikeType
        /// is set, because both the group lookup and the image depend on that string.
        /// </summary>
        public void update()
        {
            GameData data = (Application.Current as App).getData();
            
            AchievementsManager achManager = AchievementsManager.getInstance();
            
            AchievementGroup achGroup = null;
            bool isUnlocked = false;
            
            // Only GIRL and ACROBATIC have an achievement group. For REGULAR or any other string,
            // achGroup stays null, so nothing is unlocked here, isActive is false and no
            // achievement rows are shown.
            if (BikeType == "GIRL")
            {
                achGroup = achManager.getAchievementGroup(AchievementsGroupsCatalog.BIKE_GIRL);
            } else if (BikeType == "ACROBATIC")
            {
                achGroup = achManager.getAchievementGroup(AchievementsGroupsCatalog.BIKE_ACROBATIC);
            }

            // Check if it should be unlocked
            if (achGroup != null && achGroup.isCompleted())
            {
                data.unlockBike(bikeType);
            }
            // Lock state is read after the possible unlock, so a group completed just now already
            // shows the toggle as enabled on this same call.
            isUnlocked = !data.checkBikeLocked(bikeType);

            bool isActive = achGroup != null && achGroup.isActive();
            
            // Make limit achievements invisible
            achCheck1.Visibility = Visibility.Collapsed;
            achCheck2.Visibility = Visibility.Collapsed;
            achCheck3.Visibility = Visibility.Collapsed;
            achCheckMarked1.Visibility = Visibility.Collapsed;
            achCheckMarked2.Visibility = Visibility.Collapsed;
            achCheckMarked3.Visibility = Visibility.Collapsed;
            achText1.Visibility = Visibility.Collapsed;
            achText2.Visibility = Visibility.Collapsed;
            achText3.Visibility = Visibility.Collapsed;
            
            // All rows were collapsed above, so a group with two achievements shows rows 1 and 2
            // and leaves row 3 hidden. Achievements after the third are never shown.
            if (isActive)
            {
                int achNumber = achGroup.getAchievements().Count;
                if (achNumber >= 1)
                {
                    achCheck1.Visibility = Visibility.Visible;
                    achText1.Visibility = Visibility.Visible;
                    achText1.Text = achGroup.getAchievements()[0].getDescription();
                    if (achGroup.getAchievements()[0].isCompleted())
                    {
                        achCheckMarked1.Visibility = Visibility.Visible;
                    }
                }
                if (achNumber >= 2)
                {
                    achCheck2.Visibility = Visibility.Visible;
                    achText2.Visibility = Visibility.Visible;
                    achText2.Text = achGroup.getAchievements()[1].getDescription();
                    if (achGroup.getAchievements()[1].isCompleted())
                    {
                        achCheckMarked2.Visibility = Visibility.Visible;
                    }
                }
                if (achNumber >= 3)
                {
                    achCheck3.Visibility = Visibility.Visible;
                    achText3.Visibility = Visibility.Visible;
                    achText3.Text = achGroup.getAchievements()[2].getDescription();
                    if (achGroup.getAchievements()[2].isCompleted())
                    {
                        achCheckMarked3.Visibility = Visibility.Visible;
                    }
                }
            }

            // The image depends on both the bike string and isActive. For example, GIRL with an
            // active group gives shop_girl.png, while GIRL with an inactive group gives
            // shop_girlA.png.
            bikeImage.Source = getShopBikeImage(BikeType, isActive);

            // Don't allow active locked bikes (yet)
            if (isUnlocked)
            {
                ButtonOnOff.IsEnabled = true;
                ButtonOnOff.Opacity = 1.0;
            }
            else
            {
                ButtonOnOff.IsEnabled = false;
                // Locked bikes keep a dimmed, disabled toggle, so the click handler can only run
                // for unlocked bikes.
                ButtonOnOff.Opacity = 0.35;
            }
            
            // The checked state is taken from the stored selection rather than kept by the
            // control, so calling update again after any selection change shows the correct state.
            if (data.checkSelectedBike() == bikeType)
            {
                ButtonOnOff.IsChecked = true;
            } else
            {
                ButtonOnOff.IsChecked = false;
            }
        }
        
        /// <summary>
        /// Maps a bike string to its shop image, a relative Uri into the app's images. GIRL and
        /// ACROBATIC each have two images chosen by isActive. Any other string, REGULAR included,
        /// gets shop_principal.png whatever isActive is.
        /// </summary>
        public BitmapImage getShopBikeImage(String bikeType, bool isActive)
        {
            switch (bikeType)
            {                
                case "GIRL":
                    if (isActive)
                        return new BitmapImage(new Uri("/Images/StorePage/shop_girl.png", UriKind.Relative));
                    else
                        return new BitmapImage(new Uri("/Images/StorePage/shop_girlA.png", UriKind.Relative));;
                case "ACROBATIC":
                    if (isActive)
                        return new BitmapImage(new Uri("/Images/StorePage/shop_acrobat.png", UriKind.Relative));
                    else
                        return new BitmapImage(new Uri("/Images/StorePage/shop_acrobatA.png", UriKind.Relative));;
            }
            return new BitmapImage(new Uri("/Images/StorePage/shop_principal.png", UriKind.Relative));
        }

        private void ButtonOnOff_Clicked(object sender, RoutedEventArgs e)
        {
            CheckBox senderButton = sender as CheckBox;
            
            GameData data = (Application.Current as App).getData();

            // IsChecked is a nullable bool, so a null state counts as off. Turning a bike off sets
            // the selection back to REGULAR rather than leaving nothing selected.
            if (senderButton.IsChecked.HasValue && senderButton.IsChecked.Value)
            {
                // Set on
                data.setSelectedBike(bikeType);
            } else
            {
                // Set off
                data.setSelectedBike(Bike.BikeType.REGULAR);
            }

            try
            {
                
                // The other cards must show the new selection too, so the whole store is
                // refreshed. If the frame's content is not a StorePage, shop is null and the
                // resulting exception is caught, so the selection is still saved but no card is
                // redrawn.
                StorePage shop = (((Application.Current as App).RootFrame).Content as PhoneApplicationPage) as StorePage;
                
                shop.updateAllShopItems();
            }
            catch (Exception)
            {
            }
        }
    }
}
