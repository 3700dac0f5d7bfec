using System.Windows;
using System.Windows.Controls;

namespace BikeraceWP.Components
{
	public partial class UserStatusControl : UserControl
	{
		private string seila;
		
		public UserStatusControl()
		{
			InitializeComponent();
			
			// The field is never assigned, so the text is set to null.
			this.tt.Text = seila;
		}
	}
}
