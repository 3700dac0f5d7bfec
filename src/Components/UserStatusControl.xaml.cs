/*
 * User control that, when built, sets its tt text element to the current value of statusText.
 */
using System.Windows;
using System.Windows.Controls;

namespace BikeraceWP.Components
{
	public partial class UserStatusControl : UserControl
	{
		private string statusText;
		
		public UserStatusControl()
		{
			InitializeComponent();
			
			this.tt.Text = statusText;
		}
	}
}
