/*
 * Code-behind for a user control whose layout and named elements are built from its markup by
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace BikeraceWP.Components
{
    public partial class ExternalMusicDialog : UserControl
    {
        public ExternalMusicDialog()
        {
            InitializeComponent();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {

        }
    }
}
