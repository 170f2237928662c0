/*
 * Carries the main window's command logic. It acts on a MapApplication it creates and on that
 * application's active MapDocument. Its internal methods take the window's load, close, key and
 * menu events: FormLoadHandler starts the application, FormTryUnloadHandler can refuse the close,
 * and FormUnloadHandler shuts the application down. Most edit commands fetch ActiveDocument and do
 * nothing when it is null. Otherwise they change the document through MapPropertyView and then
 * call UpdateAllViews so the views redraw. One ContextMenuStrip is rebuilt on each
 * CreateContextMenu call, and its items route to private click handlers that act on the document's
 * first view.
 */
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace nsGARNOTIA
{
    /// <summary>
    /// Holds the application object, the accelerator table and the shared entity context menu for
    /// one main frame.
    /// </summary>
    internal class MainFrame_Impl
    {
        /// <summary>
        /// Commands a key combination can trigger; only DeleteSelection is bound in
        /// DefineAcceleratorKeys, and ProcessCmdKey acts on no other value.
        /// </summary>
        private enum Accelerators
        {
            Unspecified = 0,
            SelectAll,
            DeleteSelection,
            NewDevice,
            NewGroup
        }
	
        /// <summary>
        /// Maps AcceleratorKey to Accelerators. ProcessCmdKey looks up a newly built
        /// AcceleratorKey, so a hit depends on two AcceleratorKey instances made from the same Keys
        /// value comparing equal.
        /// </summary>
        private System.Collections.Hashtable m_acceleratorsHashtable;

        private MainFrame m_mainFrame;
	
        private MapApplication m_application;

        /// <summary>
        /// Single menu instance shared by every CreateContextMenu call and returned by
        /// EntityContextMenu; its items are replaced on each rebuild.
        /// </summary>
        private ContextMenuStrip m_mapEntityMenu;

        /// <summary>
        /// m_mainFrame is set before SwitchMonitor runs, because SwitchMonitor reads the frame's
        /// current screen and moves the frame.
        /// </summary>
        public MainFrame_Impl(MainFrame mainFrame)
        {
            m_mainFrame = mainFrame;

            InitializeComponent();
            SwitchMonitor();
        }
        /// <summary>
        /// Leaves m_mainFrame null and skips SwitchMonitor, which needs a frame; members that use
        /// m_mainFrame must not be called on such an instance.
        /// </summary>
        private MainFrame_Impl()
        {
            m_mainFrame = null;

            InitializeComponent();
        }

        public MapApplication Application 
        {
            get { return m_application; } 
        }
	
        /// <summary>
        /// Creates the application, the empty context menu and the accelerator table in that order;
        /// DefineAcceleratorKeys needs the table to exist already.
        /// </summary>
        private void InitializeComponent()
        {
            m_application = new MapApplication();
            m_mapEntityMenu = new System.Windows.Forms.ContextMenuStrip();
            m_acceleratorsHashtable = new Hashtable();
            DefineAcceleratorKeys();
        }

        private void DefineAcceleratorKeys()
        {
            m_acceleratorsHashtable.Add(new AcceleratorKey(Keys.Delete), Accelerators.DeleteSelection); 
        }
	
        private bool CanExit()
        {
            return true;
        }

        private bool CanClose()
        {
            return true;
        }

        /// <summary>
        /// Returns true when the key was handled here and false to let normal key processing
        /// continue. Delete removes the selected map nodes unless focus sits inside a
        /// MapPropertyView, where the key is left to that control. When no window has focus nothing
        /// happens; when the focused handle has no matching Control, deletion still happens.
        /// </summary>
        internal bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (m_acceleratorsHashtable.ContainsKey(new AcceleratorKey(keyData)))
            {
                if ((Accelerators)m_acceleratorsHashtable[new AcceleratorKey(keyData)] == Accelerators.DeleteSelection)
                {
                    IntPtr focusedWnd = Module1.GetFocus();
                    if (focusedWnd != IntPtr.Zero)
                    {
                        Control focusedCtrl = Control.FromHandle(focusedWnd);
                        if (focusedCtrl != null)
                        {
                            Control ctrl = focusedCtrl;
                            // Walks from the focused control up through its parents, so a control
                            // nested anywhere inside a MapPropertyView also counts as being in the
                            // property view.
                            do
                            {
                                MapApplication.Log("Accelerators::DeleteSelection: ctrl = { Name=\"" + ctrl.Name + "\" }");
                                if (ctrl as MapPropertyView != null)
                                {
                                    // focused control is Property View component
                                    return false;
                                }
                                ctrl = ctrl.Parent;
                            } while (ctrl != null);

                        }
                        // Reached when no ancestor is a MapPropertyView or when the focused handle
                        // maps to no Control.
                        MapPropertyView.DeleteSelectedNodes(true);
                        return true;
                    }
                }
            }
            return false;
        }
	
        #region << Events management >>

        /// <summary>
        /// Pairs with FormUnloadHandler, which shuts down the same application object that this
        /// starts.
        /// </summary>
        internal void FormLoadHandler()
        {
            m_application.Startup();
        }

        /// <summary>
        /// Asks about each modified document in turn. Yes publishes before closing, No closes
        /// without publishing, and Cancel stops the exit by returning false. The documents are
        /// closed only once none was cancelled.
        /// </summary>
        internal bool FormTryUnloadHandler()
        {
            foreach (MapDocument doc in m_application.Documents)
            {
                if (doc.Modified == true)
                {
                    DialogResult result = MessageBox.Show(m_mainFrame, doc.Name + " has not been published yet. Do you want to save/publish it before exiting this application?", "QUARALOR Dashboard Map Editor", MessageBoxButtons.YesNoCancel);
                    if (result == DialogResult.Cancel)
                    {
                        return false;
                    }
                    else if (result == DialogResult.Yes)
                    {
                        m_application.PublishDocument(doc);
                    }
                }
            }
            // This second pass runs only after every prompt has been answered. If the first loop
            // returns on Cancel, all documents stay open, and any document published earlier in
            // that loop stays published.
            foreach (MapDocument doc in m_application.Documents)
            {
                doc.CloseDocumentHandler();
            }
            return true;
        }

        internal void FormUnloadHandler()
        {
            m_application.Shutdown();
        }
	
        internal void FileNewHandler() { m_application.CreateNewDocument(); }
        internal void FileOpenHandler() { }
        /// <summary>
        /// Only writes the active document's XML to the application log; no file is written here.
        /// </summary>
        internal void FileSaveHandler() 
        {
            MapDocument doc = m_application.ActiveDocument;
            if (doc != null)
            {
                MapApplication.Log(doc.ToXML());
            }
        }
        internal void FileSaveAsHandler() { }
        internal void FileSaveAllHandler() { }
        internal void FileCloseHandler() { }
        /// <summary>
        /// The order is: tree node, views, server copy, the application's list, then XML content.
        /// The server is asked to delete the map only when its ID is non-zero.
        /// </summary>
        internal void FileDeleteHandler() 
        {            
            MapDocument doc = m_application.ActiveDocument;
            if (doc != null)
            {
                DialogResult result = MessageBox.Show("Are you sure you want to delete the \"" + doc.Name + "\" dashboard map?", "QUARALOR Dashboard Map Editor", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    // The tree node is looked up through the document's root XML node, so this
                    // must run before RemoveAll clears that XML.
                    System.Windows.Forms.TreeNode docNode = m_application.LookupTreeNodeByXmlNode(doc.RootNode);
                    if (docNode != null)
                    {
                        docNode.Remove();
                    }
                    doc.RemoveAllViews();
                    if (doc.ID != 0)
                    {
                        m_application.DeleteDashboardMap(doc);
                    }
                    // The Window menu entry is found by the map's id, which the XML holds.
                    m_application.RemoveDocument(doc);
                    doc.XmlDocument.RemoveAll();
                    // When removing this document leaves no active document, the tree selection
                    // moves to the maps root node.
                    if (null == m_application.ActiveDocument)
                    {
                        MapTreeView view = m_mainFrame.TreeView;
                        view.SelectedNode = view.MapsNode;
                    }
                }
            }
        }
        internal void FileExitHandler() 
        {
            m_mainFrame.Close();
        }
        /// <summary>
        /// Publishes the active document; does nothing when none is active.
        /// </summary>
        internal void QUARALORPublishmapHandler() 
        {
            MapApplication app = m_application;
            MapDocument doc = app.ActiveDocument;
            if (doc != null)
            {
                app.PublishDocument(doc);
            }
        }

        /// <summary>
        /// Both flags are true here. The picture import passes false as the first argument, so the
        /// two calls differ only in that argument.
        /// </summary>
        internal void QUARALORSynchronizeconfigHandler() { m_application.SynchronizeQUARALOREntities(true,true); }

        internal void QUARALORImporticonHandler()
        {
            ImportPictureToDashboard(true);
        }

        internal void QUARALORImportimageHandler()
        {
            ImportPictureToDashboard(false);
        }

        /// <summary>
        /// Replaces the selection with all entity nodes followed by all line nodes; for example, 3
        /// entities and 2 lines give a selection of 5. The list returned by SelectedNodes is
        /// cleared and refilled in place. Nothing changes if any of the three lists is null.
        /// </summary>
        internal void EditSelectallHandler()
        {
            MapDocument doc = m_application.ActiveDocument;
            if (doc != null)
            {
                List<XmlNode> entityNodes = doc.EntityNodes;
                List<XmlNode> lineNodes = doc.LineNodes;
                List<XmlNode> selectedNodes = doc.SelectedNodes;
                if (entityNodes != null &&
                    lineNodes != null &&
                    selectedNodes != null)
                {
                    selectedNodes.Clear();
                    foreach (XmlNode node in entityNodes)
                    {
                        selectedNodes.Add(node);
                    }
                    foreach (XmlNode node in lineNodes)
                    {
                        selectedNodes.Add(node);
                    }
                    doc.UpdateAllViews();
                }
            }
        }

        internal void EditDeleteselectionHandler()
        {
            MapPropertyView.DeleteSelectedNodes(true);
        }

        /// <summary>
        /// Passes a null sender and null args; CreateNewDevice_Click uses neither, so the menu
        /// command and the context menu follow the same path.
        /// </summary>
        internal void EditNewDeviceHandler() 
        {
            CreateNewDevice_Click(null, null);
        }
        internal void EditNewGroupHandler() 
        {
            CreateNewGroup_Click(null, null);
        }
        /// <summary>
        /// The layer is created through MapPropertyView; doc is used only for the null check and
        /// the redraw.
        /// </summary>
        internal void NewLayerHandler()
        {
            MapDocument doc = m_application.ActiveDocument;
            if (doc != null)
            {
                MapPropertyView.CreateNewLayer();
                doc.UpdateAllViews();
            }
        }

        /// <summary>
        /// Copies every setting into the dialog and copies them back only on OK, then saves them.
        /// On Cancel, Settings stays untouched and nothing is saved.
        /// </summary>
        internal void ToolsOptionsHandler()
        {
            OptionsDlg dlg = new OptionsDlg();
            dlg.HostName = m_application.Settings.hostName;
            dlg.PortNo = m_application.Settings.portNo;
            dlg.CacheFolderPath = m_application.Settings.cacheFolderPath;
            dlg.Icon_bg_blue = m_application.Settings.icon_bg_blue;
            dlg.Icon_bg_green = m_application.Settings.icon_bg_green;
            dlg.Icon_bg_green_grey = m_application.Settings.icon_bg_green_grey;
            dlg.Icon_bg_grey = m_application.Settings.icon_bg_grey;
            dlg.Icon_bg_red = m_application.Settings.icon_bg_red;
            dlg.Icon_bg_red_grey = m_application.Settings.icon_bg_red_grey;
            dlg.Icon_bg_yellow = m_application.Settings.icon_bg_yellow;
            dlg.Icon_bg_yellow_grey = m_application.Settings.icon_bg_yellow_grey;
            if(dlg.ShowDialog(m_mainFrame) == DialogResult.OK) {
                m_application.Settings.hostName = dlg.HostName;
                m_application.Settings.portNo = dlg.PortNo;
                m_application.Settings.cacheFolderPath = dlg.CacheFolderPath;
                m_application.Settings.icon_bg_blue = dlg.Icon_bg_blue;
                m_application.Settings.icon_bg_green = dlg.Icon_bg_green;
                m_application.Settings.icon_bg_green_grey = dlg.Icon_bg_green_grey;
                m_application.Settings.icon_bg_grey = dlg.Icon_bg_grey;
                m_application.Settings.icon_bg_red = dlg.Icon_bg_red;
                m_application.Settings.icon_bg_red_grey = dlg.Icon_bg_red_grey;
                m_application.Settings.icon_bg_yellow = dlg.Icon_bg_yellow;
                m_application.Settings.icon_bg_yellow_grey = dlg.Icon_bg_yellow_grey;
                m_application.SaveSettings();
            }
        }

        #endregion

        internal void SelectEntityHandler()
        {
        }

        /// <summary>
        /// The click handlers pass a position that already includes the first view's scroll
        /// offsets.
        /// </summary>
        internal void CreateDeviceHandler(Point _defaultPos)
        {
            MapDocument doc = m_application.ActiveDocument;
            if (doc != null)
            {
                XmlNode deviceNode = MapPropertyView.CreateNewDevice();
                doc.SetEntityPosition(deviceNode, _defaultPos);
                doc.UpdateAllViews();
            }
        }
        internal void DeleteDeviceHandler()
        {
            MapPropertyView.DeleteSelectedNodes(true);
        }
        internal void CreateGroupHandler(Point _defaultPos)
        {
            MapDocument doc = m_application.ActiveDocument;
            if (doc != null)
            {
                XmlNode groupNode = MapPropertyView.CreateNewGroup();
                doc.SetEntityPosition(groupNode, _defaultPos);
                doc.UpdateAllViews();
            }
        }
        internal void DeleteGroupHandler()
        {
            MapPropertyView.DeleteSelectedNodes(true);
        }
        /// <summary>
        /// A non-empty position gives Line(0, 0, 0, 0), which SetEntityPosition then places;
        /// Point.Empty gives Line(0, 0, 32, 32) instead. Coming from CreateNewLine_Click,
        /// Point.Empty arises only when the last mouse position is (0, 0) and both scroll values
        /// are 0.
        /// </summary>
        internal void CreateLineHandler(Point _defaultPos)
        {
            MapDocument doc = m_application.ActiveDocument;
            if (doc != null)
            {
                Line curSeg;
                if (_defaultPos != Point.Empty)
                {
                    curSeg = new Line(0, 0, 0, 0);
                }
                else
                {
                    curSeg = new Line(0, 0, 32, 32);
                }

                XmlNode lineNode = MapPropertyView.CreateNewLine(curSeg);
                doc.SetEntityPosition(lineNode, _defaultPos);
                doc.UpdateAllViews();
            }
        }
   

        /// <summary>
        /// Each PNG the user picks is first checked by loading it as a Bitmap. The matching icon or
        /// image entry is then found or created by file name. The file's bytes are sent to the
        /// dashboard and cached on success. A status message with the counts is added at the end.
        /// SynchronizeQUARALOREntities(false, true) runs afterwards even when the dialog is
        /// cancelled.
        /// </summary>
        private void ImportPictureToDashboard(bool isIcon)
        {
            Bitmap img = null;
            FileInfo fi;
            MapApplication app = Module1.FindApplication();
            MapPictureListItem pictureItem;
            Exception invalidFileEx = null;
            byte[] bytedata = null;
            String importTime = null;

            OpenFileDialog dlg = new OpenFileDialog();
            String pictureKind;
            if(isIcon) {
                pictureKind = "icons";
            }
            else {
                pictureKind = "images";
            }
            dlg.Title = "Import "+pictureKind;
            dlg.Multiselect = true;
            dlg.Filter = "PNG image files (*.png)|*.png";
            dlg.FileName = "*.png";
            dlg.DefaultExt = "png";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                int successCounter = 0, failureCounter = 0;
                String failureNames = string.Empty;
                foreach (String filePath in dlg.FileNames)
                {
                    fi = new FileInfo(filePath);
 
                    // check if file is valid before handling with it
                    try
                    {
                        // The Bitmap is disposed at once: loading only proves that the file
                        // decodes, and disposing releases the file before it is opened again
                        // below.
                        using (img = new Bitmap(fi.FullName)) { }
                    }
                    catch (Exception exc)
                    {
                        invalidFileEx = exc;
                        MessageBox.Show("\"" + fi.Name + "\" is not a valid image file (invalid file format).", "QUARALOR Dashboard Map Editor", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, false);
                        // A file that fails to load is reported in a message box. It is counted in
                        // neither successCounter nor failureCounter, so the summary leaves it out.
                        continue;
                    }

                    // verify if the file exists in the list of existing files
                    if(isIcon) {
                        pictureItem = app.GetIconFromName(fi.Name);
                    }
                    else {
                        pictureItem = app.GetImageFromName(fi.Name);
                    }
                    // An existing entry with the same file name is reused, so importing a name
                    // that is already present sends new bytes for that entry instead of adding a
                    // second one.
                    if (null == pictureItem)
                    {
                        if(isIcon) {
                            pictureItem = IconListItem.Factory(0, fi.Name, null);
                            app.AddIcon((IconListItem)pictureItem);
                        }
                        else {
                            pictureItem = ImageListItem.Factory(fi.Name, null);
                            app.AddImage((ImageListItem)pictureItem);
                        }
                    }

                    // read the entire file into a byte array
                    FileStream infile = new FileStream(fi.FullName, FileMode.Open);
                    // bytedata is reused across files and resized to each file's length, so it
                    // holds no trailing bytes from a larger earlier file.
                    Array.Resize<byte>(ref bytedata, (int)infile.Length);
                    infile.Read(bytedata, 0, (int)infile.Length);
                    infile.Close();

                    // send image to QUARALOR
                    int req_status = 0;
                    // req_status and importTime are reset for each file, and the Send call fills
                    // them through ref.
                    importTime = string.Empty;
                    if(isIcon) {
                        app.SendIconToDashboard(ref req_status, ref importTime, (IconListItem)pictureItem, bytedata);
                    }
                    else {
                        app.SendImageToDashboard(ref req_status, ref importTime, (ImageListItem)pictureItem, bytedata);
                    }
                    // Only a StatusCode_OK reply writes the bytes to the cache. Any other status
                    // adds the file name to failureNames as a comma-separated list, e.g. "a.png,
                    // c.png".
                    if (req_status != Misc_Consts.StatusCode_OK)
                    {
                        failureCounter++;
                        failureNames += (failureNames.Length > 0 ? ", " : "") + fi.Name;
                    }
                    else
                    {
                        successCounter++;
                        app.WritePictureToCache(pictureItem, bytedata);
                    }
                }
                String countedKind;
                if(isIcon) {
                    countedKind = "icon(s)";
                }
                else {
                    countedKind = "image(s)";
                }
                // For example: "Successfully imported: 2 icon(s); failed 1 icon(s) [...]". The
                // brackets list the names of the files that failed.
                String status = string.Format("Successfully imported: {0} {1}; failed {2} {3} [{4}]", successCounter, countedKind, failureCounter, countedKind, failureNames);
                app.AddStatusMessage(status);
            }
            app.SynchronizeQUARALOREntities(false, true);
        }

#region << Context menu >>

        public ContextMenuStrip EntityContextMenu
        {
            get { return m_mapEntityMenu; }
        }

        /// <summary>
        /// Rebuilds the shared menu for the current selection. Items.Clear runs first so that items
        /// from the previous call do not pile up. With no selected device or group, the menu offers
        /// the create commands; otherwise it offers organize, modify and delete. A selection
        /// holding only lines counts as empty here.
        /// </summary>
        public ContextMenuStrip CreateContextMenu(MapDocument doc)
        {
            m_mapEntityMenu.Items.Clear();

            if(doc.SelectedDeviceNodes.Count == 0 && doc.SelectedGroupNodes.Count == 0)
            {
                ToolStripMenuItem createDeviceMenuItem = new ToolStripMenuItem();
                createDeviceMenuItem.Text = "Create device";
                createDeviceMenuItem.Click+=new EventHandler(CreateNewDevice_Click);
                m_mapEntityMenu.Items.Add(createDeviceMenuItem);

                ToolStripMenuItem createGroupMenuItem = new ToolStripMenuItem();
                createGroupMenuItem.Text = "Create group";
                createGroupMenuItem.Click+=new EventHandler(CreateNewGroup_Click);
                m_mapEntityMenu.Items.Add(createGroupMenuItem);
            }
            else
            {
                // The Organize and Modify items get no Click handler; they only hold the sub-items
                // added to their DropDownItems.
                ToolStripMenuItem organizeItemsMenuItem = new ToolStripMenuItem();
                organizeItemsMenuItem.Text = "&Organize selection";
                m_mapEntityMenu.Items.Add(organizeItemsMenuItem);

                ToolStripMenuItem organizeCircularMenuItem = new ToolStripMenuItem();
                organizeCircularMenuItem.Text = "&Circular";
                organizeCircularMenuItem.Click += new EventHandler(OrganizeCircular_Click);
                organizeItemsMenuItem.DropDownItems.Add(organizeCircularMenuItem);

                ToolStripMenuItem organizeRectangularMenuItem = new ToolStripMenuItem();
                organizeRectangularMenuItem.Text = "&Rectangular";
                organizeRectangularMenuItem.Click += new EventHandler(OrganizeRectangular_Click);
                organizeItemsMenuItem.DropDownItems.Add(organizeRectangularMenuItem);

                ToolStripMenuItem modItemsMenuItem = new ToolStripMenuItem();
                modItemsMenuItem.Text = "&Modify selection";
                m_mapEntityMenu.Items.Add(modItemsMenuItem);

                ToolStripMenuItem createLinkMenuItem = new ToolStripMenuItem();
                createLinkMenuItem.Text = "&Create connection";
                createLinkMenuItem.Click += new EventHandler(ChainLinkWithLine_Click);
                modItemsMenuItem.DropDownItems.Add(createLinkMenuItem);

                ToolStripMenuItem linkWithMenuItem = new ToolStripMenuItem();
                linkWithMenuItem.Text = "Create &multiple connections";
                linkWithMenuItem.Click += new EventHandler(LinkWithConnection_Click);
                modItemsMenuItem.DropDownItems.Add(linkWithMenuItem);

                ToolStripSeparator menuSeparator = new ToolStripSeparator();
                m_mapEntityMenu.Items.Add(menuSeparator);
                ToolStripMenuItem delItemMenuItem = new ToolStripMenuItem();
                delItemMenuItem.Text = "&Delete selected items";
                delItemMenuItem.Click += new EventHandler(DeleteItems_Click);
                m_mapEntityMenu.Items.Add(delItemMenuItem);
            }



            return m_mapEntityMenu;
        }

        #region << subroutine handlers >>

        /// <summary>
        /// Like the organize handlers below, this acts on views[0] only and does nothing when there
        /// is no active document or no view.
        /// </summary>
        private void LinkWithConnection_Click(object _sender, EventArgs _e)
        {
            MapDocument doc = m_application.ActiveDocument;
            if (doc != null)
            {
                List<MapView> views = doc.Views;
                if (views != null &&
                    views.Count > 0)
                {
                    views[0].ShowLinkWithLine();
                }
            }
        }
        
        /// <summary>
        /// Needs a default graphic layer; when none is found, no connection is created.
        /// </summary>
        private void ChainLinkWithLine_Click(object _sender, EventArgs _e)
        {
            MapDocument doc = m_application.ActiveDocument;
            if (doc != null)
            {
                XmlNode layerNode = doc.FindDefaultGraphicLayer();
                if (layerNode != null)
                {
                    m_application.ActiveDocument.CreateNewConnection_Link(layerNode);
                }
            }
        }

        private void DeleteItems_Click(object _sender, EventArgs _e)
        {
            MapPropertyView.DeleteSelectedNodes(true);
        }

        /// <summary>
        /// Turns the first view's last mouse position into a placement point by adding the scroll
        /// offsets; for example, mouse (100, 50) with scroll (200, 0) gives (300, 50). With no
        /// views, nothing is created.
        /// </summary>
        private void CreateNewDevice_Click(object _sender, EventArgs _e)
        {
            MapView mapView;
            int defX, defY;
            List<MapView> views = Module1.FindApplication().ActiveDocument.Views;
            if (views.Count > 0)
            {
                mapView = views[0];
                defX = mapView.LastMousePos.X;
                defY = mapView.LastMousePos.Y;
                defX += mapView.HorizontalScroll.Value;
                defY += mapView.VerticalScroll.Value;
                Point _defaultPos = new Point(defX, defY);
                CreateDeviceHandler(_defaultPos);
            }
        }

        /// <summary>
        /// Same position calculation as CreateNewDevice_Click; the point goes to
        /// CreateGroupHandler.
        /// </summary>
        private void CreateNewGroup_Click(object _sender, EventArgs _e)
        {
            MapView mapView;
            int defX, defY;
            List<MapView> views = Module1.FindApplication().ActiveDocument.Views;
            if (views.Count > 0)
            {
                mapView = views[0];
                defX = mapView.LastMousePos.X;
                defY = mapView.LastMousePos.Y;
                defX += mapView.HorizontalScroll.Value;
                defY += mapView.VerticalScroll.Value;
                Point _defaultPos = new Point(defX, defY);
                CreateGroupHandler(_defaultPos);
            }
        }

        /// <summary>
        /// Same position calculation again; the point goes to CreateLineHandler.
        /// </summary>
        private void CreateNewLine_Click(object _sender, EventArgs _e)
        {
            MapView mapView;
            int defX, defY;
            List<MapView> views = Module1.FindApplication().ActiveDocument.Views;
            if (views.Count > 0)
            {
                mapView = views[0];
                defX = mapView.LastMousePos.X;
                defY = mapView.LastMousePos.Y;
                defX += mapView.HorizontalScroll.Value;
                defY += mapView.VerticalScroll.Value;
                Point _defaultPos = new Point(defX, defY);
                CreateLineHandler(_defaultPos);
            }
        }

        private void OrganizeCircular_Click(object _sender, EventArgs _e)
        {
            MapDocument doc = m_application.ActiveDocument;
            if (doc != null)
            {
                List<MapView> views = doc.Views;
                if (views != null &&
                    views.Count > 0)
                {
                    views[0].ShowCircularOrganizer();
                }
            }
        }

        private void OrganizeRectangular_Click(object _sender, EventArgs _e)
        {
            MapDocument doc = m_application.ActiveDocument;
            if (doc != null)
            {
                List<MapView> views = doc.Views;
                if (views != null &&
                    views.Count > 0)
                {
                    views[0].ShowRectangularOrganizer();
                }
            }
        }
        #endregion

        #endregion
        

#region << Misc >>

#region << Split-screen Hacks >>
        /// <summary>
        /// Pops the GARNOTIA window in to one monitor from the other.
        /// </summary>
        private void SwitchMonitor()
        {
            // switch to the next monitor
            Screen thisScreen = Screen.FromControl(m_mainFrame);
            Screen[] allScreens = Screen.AllScreens;

            int index;
            // Stops at the first screen whose DeviceName differs from the frame's current screen.
            // With a single monitor no screen matches and the window stays where it is.
            for (index = 0; index < allScreens.Length; ++index)
            {
                Screen s = allScreens[index];
                if (s.DeviceName != thisScreen.DeviceName)
                {
                    // The window is set to Normal before Location changes and is maximized
                    // afterwards, so the maximize happens on the screen at the new location.
                    m_mainFrame.WindowState = FormWindowState.Normal;
                    m_mainFrame.Location = s.Bounds.Location;
                    m_mainFrame.WindowState = FormWindowState.Maximized;
                    break;
                }
            }
        }

#endregion
#endregion
    }
}
