/*
 * Tab page that holds one map view as its child; if adding the view throws, the page is disposed
 * and the exception is rethrown.
 */
using System.Web;
using System.Windows.Forms;

namespace nsGARNOTIA
{
    public class MapTabPage : TabPage
    {
		public MapTabPage(MapView view,string text):base(text)
		{
			try
			{
				this.Controls.Add(view);
			}
			catch
			{
				Dispose(true);
				throw;
			}
		}
		public MapTabPage(MapView view):base()
		{
			try
			{
				this.Controls.Add(view);
			}
			catch
			{
				Dispose(true);
				throw;
			}
		}

		private MapTabPage(string text) :base(text)
		{
		}
		private MapTabPage() : base()
		{
		}

		private void InitializeComponent()
		{
		}
	}
}
