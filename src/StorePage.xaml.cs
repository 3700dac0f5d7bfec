/*
 * Shows the store page and refreshes both bike shop items each time it is navigated to. It also
 * offers the external-music popup again after each orientation change.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace BikeraceWP
{
    public partial class StorePage : PhoneApplicationPage
    {
        public StorePage()
        {
            InitializeComponent();
        }


        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            updateAllShopItems();
        }

        /// <summary>
        /// Public, so other code can refresh both items while the page is already showing.
        /// </summary>
        public void updateAllShopItems()
        {
            bike1.update();
            bike2.update();
        }

        protected override void OnOrientationChanged(OrientationChangedEventArgs e)
        {
            base.OnOrientationChanged(e);
            (Application.Current as App).showExternalMusicPopupIfNecessary(this);
        }
    }
}
