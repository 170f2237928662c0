/*
 * Hosts map views in tabs, one view per MapTabPage, and keeps the application's active document in
 * line with the selected tab. Pages are added and removed through the control collection. The
 * current view is read back as the first child of the selected page. That view's document becomes
 * the active one when a tab is selected or a page is added, and on selection the main frame's tree
 * also selects that document's node.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web;


namespace nsGARNOTIA
{
	public class MapTabControl : TabControl
	{
		public MapTabControl()
		{
		}

		/// <summary>
		/// Hidden from the designer's property grid; it only passes through to the base collection.
		/// </summary>
		[Browsable(false)]
		public TabControl.TabPageCollection TabPages    {
			get{
				return base.TabPages;
			}
		}

		public void AddPage(MapTabPage tabPage)
		{
			Controls.Add(tabPage);
		}

		public void RemovePage()
		{
			// SelectedIndex is -1 when no tab is selected, so nothing is removed in that case.
			int index = SelectedIndex;
			if(index >= 0)
				RemovePage(index);
		}

		public void RemovePage(int tabPageIndex)
		{
			Controls.RemoveAt(tabPageIndex);
		}

		public void RemovePage(MapTabPage tabPage)
		{
			Controls.Remove(tabPage);
		}

		public MapTabPage GetCurrentPage()
		{
			return (MapTabPage)SelectedTab;
		}

		public MapTabPage AddView(MapView view)
		{
				MapTabPage page = new MapTabPage(view);
				AddPage(page);
			
			return page;
		}
		
		public void RemoveView(MapView view)
		{
			// Matching pages are collected first so that Controls is not changed while it is being
			// enumerated.
			List<MapTabPage> pagesToRemove = new List<MapTabPage>();
			foreach(MapTabPage page in Controls)
			{
				foreach(Control ctr in page.Controls)
				{
					MapView pageView = (MapView)ctr;
					if(pageView == view)
					{
						pagesToRemove.Add(page);
					}
				}
			}
			foreach(MapTabPage page in pagesToRemove)
			{
				RemovePage(page);
			}
		}

		public MapView CreateView(MapDocument doc)
		{
			return new MapView(doc);
		}
		
		public MapView GetCurrentView()
		{
			MapTabPage page = GetCurrentPage();
			if(page != null)
			{
				// Returns the first child of the selected page, or null when no page is selected
				// or the page has no children.
				foreach(Control ctr in page.Controls )
				{
					return (MapView)ctr;
				}
			}
			return null;
		}

		public MapDocument GetCurrentDocument()
		{
			MapView view = GetCurrentView();
			if(view != null)
				return view.Document;
			return null;
		}

		protected override void OnSelected(TabControlEventArgs e)
		{
			MapApplication.Log(new object[] { "void MapTabControl::OnSelected(System::Windows::Forms::TabControlEventArgs^ e=\"", e, "\")" });
			
			MainFrame mainFrame = Module1.FindMainFrame();
			if(mainFrame != null)
			{
				MapApplication mapApplication = Module1.FindApplication();
				MapDocument activeDocument = GetCurrentDocument();
				mapApplication.ActiveDocument = activeDocument;
				if(activeDocument != null)
					mainFrame.TreeView.SelectMapNode(activeDocument);
			}
			base.OnSelected(e);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			MapApplication.Log(new object[] { "void MapTabControl::OnControlAdded(System::Windows::Forms::ControlEventArgs^ e=\"", e, "\")" });
			Module1.FindApplication().ActiveDocument = GetCurrentDocument();
			base.OnControlAdded(e);
		}

		private void InitializeComponent()
		{
		}
	}
}
