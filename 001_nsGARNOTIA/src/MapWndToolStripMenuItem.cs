/*
 * Keeps a drop-down list of map documents, one item per document, with the document in Tag, its ID
 * as Name and its name as Text. Choosing an item clears the current view's entity selection and
 * selects the document's node in the tree.
 */
using System;
using System.Windows.Forms;

namespace nsGARNOTIA
{
    class MapWndToolStripMenuItem : ToolStripMenuItem
    {
        public MapWndToolStripMenuItem()
        {
        }

        public void AddDocument(MapDocument doc)
        {
            ToolStripItem menuItem = DropDownItems.Add(doc.Name, null, MapWndToolStripMenuItem_EventHandler);
            menuItem.Name = doc.ID.ToString();
            menuItem.Tag = doc;
        }
        
        /// <summary>
        /// Removes the item that holds the document in Tag (unpublished documents all have ID 0).
        /// </summary>
        public void RemoveDocument(MapDocument doc)
        {
            // Stops after the first removal, because the collection cannot change while it is
            // being enumerated.
            foreach (ToolStripItem menuItem in DropDownItems)
            {
                if (menuItem.Tag == doc)
                {
                    DropDownItems.Remove(menuItem);
                    break;
                }
            }
        }

        /// <summary>
        /// Refreshes Name and Text from each document after its ID or name changes. Every drop-down
        /// item must carry a MapDocument in Tag, or the cast fails.
        /// </summary>
        public void UpdateHandler()
        {
            foreach (ToolStripItem menuItem in this.DropDownItems)
            {
                MapDocument doc = (MapDocument)menuItem.Tag;
                menuItem.Name = doc.ID.ToString();
                menuItem.Text = doc.Name;
            }
        }

#region << Event Handlers >>

        private void MapWndToolStripMenuItem_EventHandler(object sender, EventArgs e)
        {
            MainFrame mainFrm;
            MapApplication app = Module1.FindApplication();
            mainFrm = Module1.FindMainFrame();
            MapDocument doc = (MapDocument)((ToolStripMenuItem)sender).Tag;
            MapTreeView treeView = mainFrm.TreeView;
            MapTabControl tabViews = mainFrm.TabViews;
            MapView mapView = tabViews.GetCurrentView();
            // The current tab's view drops its entity selection before the tree selection moves to
            // the chosen document.
            mapView.SelectedEntities = null;
            TreeNode node = app.LookupTreeNodeByXmlNode(doc.RootNode);
            treeView.SelectedNode = node;
        }
        #endregion

    }
}
