/*
 * Central application object of the map editor. It logs a user in to QUARALOR, loads groups,
 * devices, monitors, icons and images from the server into in-memory lists with ID and guid
 * indexes, and opens every server map as a document with its own tab view. Icons and images are
 * mirrored in a disk cache where each picture file is paired with a ".md5" sidecar holding its
 * server hash, so unchanged pictures are not rewritten. A flat list of XML node, tree node and tag
 * bindings lets callers move between a map's XML and the tree view, and a 5-second timer feeds
 * queued status messages to the main frame. InitializeApplication reads the command line
 * statically, Startup then runs the login and loading, Shutdown logs out, and a WebException from
 * most server operations goes to one handler that logs in again and asks the user to retry.
 */
using nsGARNOTIA;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Net;
using System.IO;
using System.Xml;
using System.Text;


namespace nsGARNOTIA
{
    // Represents the Map Design Editor application
    public class MapApplication
    {
        /// <summary>
        /// Subfolder names are appended to the configured cache path with a backslash by
        /// IconCacheFolder, ImageCacheFolder and CreateCacheFolders. Changing one moves where
        /// pictures are read and written from the next start on, and pictures already cached under
        /// the old name are no longer found.
        /// </summary>
        private string m_cacheImageSubfolderName = "img";
        private string m_cacheIconSubfolderName = "icons";

        /// <summary>
        /// Non-generic stack of pending status texts. AddStatusMessage pushes and each timer tick
        /// pops one, so messages come out newest first rather than in the order they were added.
        /// </summary>
        private Stack m_StatusMessages = new Stack();
        /// <summary>
        /// Static, so all MapApplication instances share one timer, and each constructor call
        /// replaces it with a new, unstarted instance. As a System.Windows.Forms.Timer it raises
        /// Tick on the UI thread, which lets the tick handler set the status label text directly.
        /// </summary>
        private static Timer m_StatusMessageTimer;

        /// <summary>
        /// Settings, credential and host stay null until a login dialog returns OK in Startup.
        /// LoadSettings, SaveSettings and FailedConnectionHandler dereference them without a null
        /// check, while the cache folder properties return an empty string instead.
        /// </summary>
        private AppSettings m_appSettings = null;
        private System.Net.NetworkCredential m_credential = null;
        private NetworkHostInfo m_hostInfo = null;

        /// <summary>
        /// Open map documents in the order they were added; GetDocumentFromID,
        /// GetDocumentFromXmlDocument and the XmlNode indexer all return the first match in this
        /// order.
        /// </summary>
        private List<MapDocument> m_documents = new List<MapDocument>();
        private MapDocument m_activeDocument = null;

        /// <summary>
        /// Session object passed to every network request. Startup and FailedConnectionHandler call
        /// Login on it, and Shutdown calls Logout.
        /// </summary>
        private QUARALORSessionMgr m_sessionMgr = new QUARALORSessionMgr();

        /// <summary>
        /// Run-time entity lists. The Add methods keep at most one item per ID in each list by
        /// copying new data into an existing item, so references held elsewhere stay valid after a
        /// resync; nothing in this class removes items from these lists.
        /// </summary>
        private List<IconListItem> m_icons = new List<IconListItem>();
        private List<ImageListItem> m_images = new List<ImageListItem>();
        private List<GroupListItem> m_groups = new List<GroupListItem>();
        private List<DeviceListItem> m_devices = new List<DeviceListItem>();
        private List<MonitorListItem> m_monitors = new List<MonitorListItem>();

        /// <summary>
        /// Lookup indexes kept beside the lists: each new group, device or monitor is entered into
        /// its ID map and into the shared guid map in the same step that appends it to its list.
        /// Dictionary.Add throws on a repeated key, so the list check at the top of each Add method
        /// has to run first.
        /// </summary>
        private Dictionary<ulong, GuidListItem> m_guid2Item = new Dictionary<ulong, GuidListItem>();
        private Dictionary<int, GroupListItem> m_groupId2Item = new Dictionary<int, GroupListItem>();
        private Dictionary<int, DeviceListItem> m_deviceId2Item = new Dictionary<int, DeviceListItem>();
        private Dictionary<int, MonitorListItem> m_monitorId2Item = new Dictionary<int, MonitorListItem>();

        /// <summary>
        /// Bindings between XML nodes, tree nodes and tag objects, searched linearly. The Bind
        /// methods append without checking for duplicates, so in every lookup the first matching
        /// pair wins.
        /// </summary>
        private List<XmlNodeTreeNodePair> m_xmlNodeTreeNodeCollection = new List<XmlNodeTreeNodePair>();

        /// <summary>
        /// Set only after nwLink.Initialize succeeds in Startup; until then the version properties
        /// report an empty string or -1.
        /// </summary>
        private Version m_quaralorVersion = null;
        private string m_quaralorBuildDate = String.Empty;

        /// <summary>
        /// Debug level parsed from the command line by InitializeApplication; it stays 0 when no
        /// debug switch is given.
        /// </summary>
        private static int m_debugLevel = 0;

        /// <summary>
        /// Logging switches exposed through the static properties further down; the setters for
        /// level and indent ignore negative values.
        /// </summary>
        private static bool m_logActive = false;
        private static bool m_logToDebugger = false;
        private static int m_logLevel = 0;
        private static int m_logIndentLevel = 0;

        /// <summary>
        /// Handles one command-line argument. Only an argument that starts with "-" or "/" and
        /// whose second character is D or d is used; whatever follows that character is read as the
        /// level.
        /// </summary>
        private static void ArgsAction(string arg)
        {
            if (arg.StartsWith(@"-") || arg.StartsWith(@"/"))
            {
                // Trace: "-D3" gives levelArg "3" and level 3; "-d" gives an empty levelArg and
                // level 1; "/Dx" fails the parse and "-D-2" fails the non-negative test, so both
                // also give 1. Switches with any other letter are ignored.
                if (arg.Length > 1 && arg.Substring(1, 1).ToUpper() == @"D")
                {
                    string levelArg = arg.Substring(2);
                    int level = 0;
                    if (!String.IsNullOrEmpty(levelArg) && int.TryParse(levelArg, out level) && level >= 0)
                        m_debugLevel = level;
                    else
                        m_debugLevel = 1;
                }
            }
        }

        public static void InitializeApplication()
        {
            // Every element of Environment.GetCommandLineArgs, including the program path that
            // comes first, goes through ArgsAction; when several debug switches appear, the last
            // one decides the level.
            System.Array.ForEach<string>(Environment.GetCommandLineArgs(), ArgsAction);
        }

        public static int DebugLevel
        {
            get { return m_debugLevel; }
        }
        /// <summary>
        /// Only the shared status timer and the log overrides are set up here; no network or UI
        /// work happens until Startup is called.
        /// </summary>
        public MapApplication()
        {
            m_StatusMessageTimer = new Timer();

            LogParams logParams = new LogParams();
            logParams.SetOverride(true, true);
        }

        /// <summary>
        /// Runs the whole session start in order: login dialog loop, cache folders, server version
        /// check, loading all entity and picture lists, opening every map in a view, and starting
        /// the status timer. Every path that ends the session early schedules Application.Exit on
        /// the main frame instead of returning an error.
        /// </summary>
        public void Startup()
        {
            LogParams logParams = new LogParams(0); 
            logParams.SetOverride(true, true);

            // Fetch main frame
            MainFrame mf = Module1.FindMainFrame();

            // Up to five login attempts. retries doubles as loop state: 0 after a successful login
            // ends the loop, and -1 marks a cancelled dialog or exhausted attempts.
            int retries = 5;

            // First prompt for login credentials
            LoginDlg loginDlg = null;
            while (retries > 0)
            {
                try
                {
                    loginDlg = new LoginDlg();
                    // A fresh dialog is created on every attempt. Settings are saved and the
                    // credential and host stored before Login runs, so even when Login then
                    // throws, the values entered are already kept.
                    if (loginDlg.ShowDialog(mf) == DialogResult.OK)
                    {
                        // Store the user defined settings
                        loginDlg.Settings.Save();

                        // Create our environment
                        m_appSettings = loginDlg.Settings;
                        System.Net.NetworkCredential cred = loginDlg.Credential;
                        m_credential = cred;
                        NetworkHostInfo hostInfo = loginDlg.HostInfo;
                        m_hostInfo = hostInfo;

                        // Don't use the dialog anymore
                        loginDlg = null;

                        // Create session id on QUARALOR
                        m_sessionMgr.Login(m_credential.UserName, cred.Password, hostInfo.HostName, hostInfo.PortNo, hostInfo.useSSL);
                        // Queued now, before the timer exists; it appears on the first tick unless
                        // newer messages are pushed before then.
                        AddStatusMessage(@"Successfully logged on to QUARALOR");
                        retries = 0;
                    }
                    else
                        retries = -1;
                }
                catch (System.Exception exc)
                {
                    System.Windows.Forms.MessageBox.Show("Login failed: " + exc.Message, "QUARALOR Dashboard Map Editor", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, false);
                    // Trace with five failures: retries goes 5, 4, 3, 2, 1, and the fifth failure
                    // brings it to 0, which is turned into -1 so loginFailed becomes true. A
                    // cancelled dialog sets -1 directly without showing an error.
                    if (--retries <= 0)
                        retries = -1;
                }
            }
            // Only -1 counts as failure; 0 at loop exit means a login succeeded.
            bool loginFailed = (retries == -1);

            if (!loginFailed)
            {
                // Now that we have created our environment, start working...
                try
                {
                    // Create cache folders
                    CreateCacheFolders();

                    // Create new network handling
                    QUARALORNetworkLink nwLink = new QUARALORNetworkLink();

                    // Setup basic environment (get QUARALOR interface version)
                    string verNumber = String.Empty;
                    // Initialize fills the version string and build date through ref parameters; a
                    // false result is reported with the link's StatusMessage and ends the
                    // application.
                    if (nwLink.Initialize(m_sessionMgr, ref verNumber, ref m_quaralorBuildDate))
                    {
                        m_quaralorVersion = new Version(verNumber);

                        #region InterfaceVersion2
                        // Only an exact match with Misc_Consts.SupportedInterfaceVersion
                        // continues; any other interface version, lower or higher, ends the
                        // session.
                        if (nwLink.InterfaceVersion == Misc_Consts.SupportedInterfaceVersion)
                        {
                            // Create run-time icon list from our cache folder, and synchronize with QUARALOR in case hash
                            // values have changed since our last start-up...
                            CreateRuntimeIconList(nwLink);

                            // Create run-time image list from our cache folder, and synchronize with QUARALOR in case hash
                            // values have changed since our last start-up...
                            CreateRuntimeImageList(nwLink);

                            // Create group list
                            CreateRuntimeGroupList(nwLink);

                            // Create device list
                            CreateRuntimeDeviceList(nwLink);

                            // Create monitor list
                            CreateRuntimeMonitorList(nwLink);

                            // Ask for list of maps from QUARALOR
                            List<MapListItem> maps = nwLink.QueryMapList(m_sessionMgr);
                            // Entity and picture lists are filled before any map is requested. For
                            // each map the view is created and added to the tabs, the document is
                            // registered, which adds its Window menu entry, and only then is it
                            // opened from the image cache folder path joined with its FileName.
                            foreach (MapListItem mapItem in maps)
                            {
                                MapDocument doc = nwLink.QueryMapData(m_sessionMgr, mapItem);

                                MainFrame mainFrame = Module1.FindMainFrame();
                                MapView view = mainFrame.TabViews.CreateView(doc);
                                mainFrame.TabViews.AddView(view);
                                AddDocument(doc);

                                string filePath = ImageCacheFolder + @"\" + doc.FileName;
                                doc.OpenDocumentHandler(filePath);
                            }

                            // The Maps node is expanded, and when at least one map was loaded the
                            // tree selection moves to the first document's root node.
                            // LookupTreeNodeByXmlNode returns null when that node has no binding,
                            // which is why the selection is checked before ExpandAll.
                            MapTreeView treeView = Module1.FindMainFrame().TreeView;
                            treeView.MapsNode.Expand();
                            if (m_documents.Count > 0)
                            {
                                treeView.SelectedNode = LookupTreeNodeByXmlNode(m_documents[0].RootNode);
                                if (null != treeView.SelectedNode)
                                    treeView.SelectedNode.ExpandAll();
                            }

                            // Create status timer for a status bar
                            m_StatusMessageTimer.Tick += new EventHandler(UpdateStatusMessages);
                            // Ticks every 5000 ms and shows at most one message per tick, so a
                            // backlog of three messages takes 15 seconds to drain. The timer is
                            // started only on this path, so status messages stay queued when
                            // Startup ends any other way.
                            m_StatusMessageTimer.Interval = 5000; // 5 seconds
                            m_StatusMessageTimer.Start();
                        }
                        #endregion
                        #region InvalidInterfaceVersion
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(@"Error validating QUARALOR interface version - please upgrade this application (to interface version #" + nwLink.InterfaceVersion.ToString() + @") before attempting to login to this version of QUARALOR again.", "QUARALOR Dashboard Map Editor", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, false);
                            // Deferred until the main frame has finished loading: Mono cannot exit from within Load.
                            mf.BeginInvoke(new MethodInvoker(System.Windows.Forms.Application.Exit));
                        }
                        #endregion
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Error retrieving QUARALOR interface version" + @": " + nwLink.StatusMessage, "QUARALOR Dashboard Map Editor", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, false);
                        // Deferred until the main frame has finished loading: Mono cannot exit from within Load.
                        mf.BeginInvoke(new MethodInvoker(System.Windows.Forms.Application.Exit));
                    }
                }
                catch (WebException webexc)
                {
                    // The call to QUARALOR failed - inform user about the reason...
                    FailedConnectionHandler(webexc, @"Startup requests from QUARALOR failed.");
                }
            }
            else
            {
                // Deferred until the main frame has finished loading: Mono cannot exit from within Load.
                mf.BeginInvoke(new MethodInvoker(System.Windows.Forms.Application.Exit));
            }
        }

        /// <summary>
        /// Only WebException is swallowed, because the connection may already be gone; any other
        /// exception from Logout reaches the caller.
        /// </summary>
        public void Shutdown()
        {
            // Inform QUARALOR we're logging off. Ignore errors, because we could have had a failed connection...
            try
            {
                m_sessionMgr.Logout();
            }
            catch (System.Net.WebException)
            {
            }
        }

        public void LoadSettings()
        {
            // Requires a successful login first, since m_appSettings is null until the login
            // dialog returns OK.
            m_appSettings.Load();
        }
        public void SaveSettings()
        {
            // Cache folders are created before saving so the stored path exists on disk.
            // CreateCacheFolders throws when the settings hold a null or empty cache path, and
            // then nothing is saved.
            CreateCacheFolders();
            m_appSettings.Save();
        }

        public static void Log(object[] msg, int level, bool beginBlock, bool endBlock)
        {
        }

        public static void Log(string msg, int level, bool beginBlock, bool endBlock)
        {
        }

        public static void Log(object[] msg, bool beginBlock, bool endBlock)
        {
        }

        public static void Log(string msg, bool beginBlock, bool endBlock)
        {
        }

        public static void Log(object[] msg, int level)
        {
        }

        public static void Log(string msg, int level)
        {
        }

        public static void Log(object[] msg)
        {
        }

        public static void Log(string msg)
        {
        }

        public static void Log(object[] msg, ValueType @params)
        {
        }

        public static void Log(string msg, ValueType @params)
        {
        }

        /// <summary>
        /// Refreshes selected run-time lists from the server and redraws every open document.
        /// Devices and groups are refreshed together, icons and images together; monitors and the
        /// map list are not refreshed here. Because the Add methods only add or update, entities
        /// deleted on the server remain in the local lists.
        /// </summary>
        public void SynchronizeQUARALOREntities(bool _bQUARALOREntities, bool _bIconsAndImages)
        {
            object[] msg = { "void MapApplication::SynchronizeQUARALOREntities" +
                    "(bool _bQUARALOREntities=", _bQUARALOREntities, "bool _bIconsAndImages=", _bIconsAndImages, ")" };


            // Update entire selection
            try
            {
                // Create new network handling
                QUARALORNetworkLink nwLink = new QUARALORNetworkLink();

                // Devices are fetched before groups here, the reverse of Startup. A WebException
                // from any request skips the remaining requests and the view update.
                if (_bQUARALOREntities)
                {
                    // Create device list
                    CreateRuntimeDeviceList(nwLink);

                    // Create group list
                    CreateRuntimeGroupList(nwLink);
                }

                if (_bIconsAndImages)
                {
                    // Create run-time icon list from our cache folder, and synchronize with QUARALOR in case hash
                    // values have changed since our last start-up...
                    CreateRuntimeIconList(nwLink);

                    // Create run-time image list from our cache folder, and synchronize with QUARALOR in case hash
                    // values have changed since our last start-up...
                    CreateRuntimeImageList(nwLink);
                }

                // Views are redrawn only when every requested list was fetched without a
                // WebException; on failure the catch handler reports it and tries to log in again
                // instead.
                IEnumerator<MapDocument> docEnum = m_documents.GetEnumerator();
                while (docEnum.MoveNext())
                    docEnum.Current.UpdateAllViews();

                AddStatusMessage("Successfully synchronized with QUARALOR.");
            }
            catch (WebException webexc)
            {
                // The call to QUARALOR failed - inform user about the reason...
                FailedConnectionHandler(webexc, @"Synchronization failed.");
            }
        }

        /// <summary>
        /// Publishes through the document's own handler and reports the outcome in a message box. A
        /// null document is ignored without any message. The link's StatusCode decides the wording:
        /// anything other than Misc_Consts.StatusCode_OK is shown as a failure together with the
        /// link's StatusMessage.
        /// </summary>
        public void PublishDocument(MapDocument doc)
        {
            try
            {
                if (null != doc)
                {
                    // Create network link
                    QUARALORNetworkLink nwLink = new QUARALORNetworkLink();

                    // What we're going to do is to call the QUARALORNetworkLink and let it auto-magically publish the map...
                    doc.PublishDocumentHandler(m_sessionMgr, nwLink);
                    // A new map has its server id now; the Window menu entry is keyed by it.
                    Module1.FindMainFrame().UpdateDocumentsOnWindowMenu();
                    if (nwLink.StatusCode != Misc_Consts.StatusCode_OK)
                        MessageBox.Show(@"Publication of map """ + doc.Name + @""" failed: " + nwLink.StatusMessage, @"QUARALOR Dashboard Map Editor");
                    else
                        MessageBox.Show(@"Map """ + doc.Name + @""" has successfully been published [" + nwLink.StatusMessage + @"].", @"QUARALOR Dashboard Map Editor");
                }
            }
            catch (WebException webexc)
            {
                FailedConnectionHandler(webexc, @"Publish map failed.");
            }
        }

        /// <summary>
        /// Returns one more than the largest integer "id" attribute in the active document. Trace:
        /// ids "3", "7" and "x" give maxId 7 and the result 8; with no active document, or no
        /// parsable id anywhere, the result is 1. Values that fail int.TryParse are skipped, and
        /// other open documents are not searched.
        /// </summary>
        public int GenerateID()
        {
            int maxId = 0;

            MapDocument doc = m_activeDocument;
            if (null != doc)
            {
                // Stack of parent enumerators for a depth-first, pre-order walk of the whole XML
                // tree without recursion: entering a node with children pushes the current
                // enumerator, and running out of siblings pops back to it.
                Stack<IEnumerator> nodeParent = new Stack<IEnumerator>();

                bool exitLoop = false;
                IEnumerator enumerator = doc.XmlDocument.ChildNodes.GetEnumerator();
                if (enumerator.MoveNext())
                {
                    do
                    {
                        XmlNode node = (XmlNode)enumerator.Current;
                        XmlAttribute idAttr = null;
                        // Attributes is null for nodes that are not elements, such as text,
                        // comments or the XML declaration, so those nodes are passed over.
                        if (null != node.Attributes)
                            idAttr = node.Attributes[@"id"];
                        if (null != idAttr)
                        {
                            int id = 0;
                            if (int.TryParse(idAttr.Value, out id))
                            {
                                if (id > maxId)
                                    maxId = id;
                            }
                        }

                        if (node.HasChildNodes)
                        {
                            // The pushed enumerator still points at this node; when the children
                            // are finished, popping it and calling MoveNext continues with this
                            // node's next sibling.
                            nodeParent.Push(enumerator);
                            enumerator = node.ChildNodes.GetEnumerator();
                        }

                        if (exitLoop)
                            break;

                        // Climbs the stack until an enumerator with a remaining sibling is found;
                        // when the stack is empty and the current level is exhausted, the walk is
                        // complete and exitLoop ends both loops.
                        while (!enumerator.MoveNext())
                        {
                            if (nodeParent.Count > 0)
                                enumerator = nodeParent.Pop();
                            else
                                exitLoop = true;
                            if (exitLoop)
                                break;
                        }
                    }
                    while (!exitLoop);
                }
            }
            return maxId + 1;
        }

        // Get/set application settings
        public AppSettings Settings
        {
            get { return m_appSettings; }
            set { m_appSettings = value; }
        }
        public System.Net.NetworkCredential Credential
        {
            get { return m_credential; }
            set { m_credential = value; }
        }
        public NetworkHostInfo HostInfo
        {
            get { return m_hostInfo; }
            set { m_hostInfo = value; }
        }

        // Get cache folder path(s)
        public string CacheFolder
        {
            // Raw configured cache root; empty when no settings exist yet.
            get { return m_appSettings == null ? string.Empty : m_appSettings.cacheFolderPath; }
        }
        public string IconCacheFolder
        {
            // Empty when settings are missing or the cache path is empty, so callers can test with
            // String.IsNullOrEmpty; IsHashValid throws in that case while WritePictureToCache does
            // nothing. The separator is always a backslash: a root of "cache" gives "cache\icons".
            get { return (m_appSettings != null && !String.IsNullOrEmpty(m_appSettings.cacheFolderPath)) ? 
                    m_appSettings.cacheFolderPath + @"\" + m_cacheIconSubfolderName : string.Empty; }
        }
        public string ImageCacheFolder
        {
            get { return (m_appSettings != null && !String.IsNullOrEmpty(m_appSettings.cacheFolderPath)) ? 
                m_appSettings.cacheFolderPath + @"\" + m_cacheImageSubfolderName : string.Empty; }
        }

        // Indexers
        public MapDocument this[System.Xml.XmlNode node]
        {
            get
            {
                // Matches the open document whose XmlDocument is the node's OwnerDocument, by
                // reference. A null node gives null. An XmlDocument passed as the node has a null
                // OwnerDocument and matches no document that has an XmlDocument;
                // GetDocumentFromXmlDocument takes the document object itself.
                if (null != node)
                {
                    IEnumerator<MapDocument> enumerator = m_documents.GetEnumerator();
                    if (enumerator.MoveNext())
                    {
                        MapDocument doc;
                        do
                        {
                            doc = enumerator.Current;
                            if (doc.XmlDocument == node.OwnerDocument)
                                return doc;
                        }
                        while (enumerator.MoveNext());
                    }
                }
                return null;
            }
        }

        // Application windows/document event handling
        public List<MapDocument> Documents
        {
            // The live list is returned, not a copy; adding or removing through it skips the
            // Window menu updates made by AddDocument and RemoveDocument.
            get { return m_documents; }
        }
        public MapDocument ActiveDocument
        {
            get { return m_activeDocument; }
            // Setting null only clears the field and leaves the frame title and views as they are;
            // a non-null document's name becomes the main frame title and its view is displayed.
            set
            {
                m_activeDocument = value;
                if (null != value)
                {
                    MainFrame mf = Module1.FindMainFrame();
                    mf.Text = value.Name;
                    value.DisplayView();
                }
            }
        }

        public System.Drawing.Size DefaultCanvasSize
        {
            get
            {
                // A new 800 x 600 size is built on every call.
                return new System.Drawing.Size(800, 600);
            }
        }

        public string QUARALORVersion
        {
            // Until Startup has parsed the server version these return an empty string or -1.
            // Build is also -1 when the version string had only two parts, for example "5.2".
            get { return m_quaralorVersion == null ? string.Empty : m_quaralorVersion.ToString(); }
        }
        public int QUARALORVersionMajor
        {
            get { return m_quaralorVersion == null ? -1 : m_quaralorVersion.Major; }
        }
        public int QUARALORVersionMinor
        {
            get { return m_quaralorVersion == null ? -1 : m_quaralorVersion.Minor; }
        }
        public int QUARALORVersionBuild
        {
            get { return m_quaralorVersion == null ? -1 : m_quaralorVersion.Build; }
        }
        public string QUARALORBuildDate
        {
            // Filled by nwLink.Initialize in Startup; empty before that or when Initialize fails.
            get { return m_quaralorBuildDate; }
        }

        public static bool LogActive
        {
            get { return m_logActive; }
            set { m_logActive = value; }
        }
        public static bool LogToDebugger
        {
            get { return m_logToDebugger; }
            set { m_logToDebugger = value; }
        }
        public static int LogLevel
        {
            get { return m_logLevel; }
            // Negative values are ignored and the previous level is kept.
            set { if (value >= 0) m_logLevel = value; }
        }
        public static int LogIndentLevel
        {
            get { return m_logIndentLevel; }
            set { if (value >= 0) m_logIndentLevel = value; }
        }

        /// <summary>
        /// Decrementing stops at zero, so an unmatched decrement cannot drive the indent negative.
        /// </summary>
        public static void IncLogIndentLevel() { ++m_logIndentLevel; }
        public static void DecLogIndentLevel() { if (m_logIndentLevel > 0) --m_logIndentLevel; }
        public static void ResetLogIndentLevel() { m_logIndentLevel = 0; }

        // Methods used for binding / unbinding of our application with the Windows Forms framework
        public void AddDocument(MapDocument doc)
        {
            // Lookups by ID, XmlDocument or node only see documents in m_documents, so documents
            // shown in views are registered here, which also adds their Window menu entry.
            m_documents.Add(doc);

            MainFrame mf = Module1.FindMainFrame();
            mf.AddDocumentToWindowMenu(doc);
        }
        public void RemoveDocument(MapDocument doc)
        {
            // The menu entry goes before the list entry. Removing a document that is not in the
            // list leaves the list unchanged, since List.Remove just returns false.
            MainFrame mf = Module1.FindMainFrame();
            mf.RemoveDocumentFromWindowMenu(doc);

            m_documents.Remove(doc);
        }

        /// <summary>
        /// Creates a new, unpublished map: ID 0 marks it as not yet on the server, and its title
        /// starts as its file name. It follows the same view, register and open order as Startup,
        /// then the tree selects, expands and scrolls to its root node.
        /// </summary>
        public void CreateNewDocument()
        {
            MainFrame mf = Module1.FindMainFrame();
            MapDocument doc = MapDocument.Factory();

            // QUARALOR will auto-rename the file (but not the tree node that we're inserting and referring to below...
            // to maintain integrity)
            doc.Title = doc.FileName;
            doc.ID = 0;

            MapView view = mf.TabViews.CreateView(doc);
            mf.TabViews.AddView(view);
            AddDocument(doc);

            string filePath = ImageCacheFolder + @"\" + doc.FileName;
            doc.OpenDocumentHandler(filePath);

            MapTreeView treeView = mf.TreeView;
            // The lookup result is used without a null check, so the root node must already be
            // bound to a tree node once OpenDocumentHandler returns, or ExpandAll throws
            // NullReferenceException.
            TreeNode selectedNode = LookupTreeNodeByXmlNode(doc.RootNode);
            selectedNode.ExpandAll();
            treeView.SelectedNode = selectedNode;
            selectedNode.EnsureVisible();
        }

        /// <summary>
        /// Returns the IDs of all open documents sorted ascending, one per document, so duplicates
        /// stay: two new maps with ID 0 and a published map with ID 12 give [0, 0, 12]. No
        /// documents give an empty array.
        /// </summary>
        public int[] GetMapIDs()
        {
            int numItems = 0;
            int[] ids = new int[m_documents.Count];

            IEnumerator<MapDocument> enumerator = m_documents.GetEnumerator();
            if (enumerator.MoveNext())
            {
                do
                {
                    MapDocument doc = enumerator.Current;
                    ids[numItems] = doc.ID;
                    ++numItems;
                }
                while (enumerator.MoveNext());
            }

            Array.Sort(ids);
            return ids;
        }

        /// <summary>
        /// Linear reference comparison of each document's XmlDocument; null when no open document
        /// holds this XmlDocument.
        /// </summary>
        public MapDocument GetDocumentFromXmlDocument(System.Xml.XmlDocument xmlDoc)
        {
            object[] msg = { "MapDocument^ MapApplication::GetDocumentFromXmlDocument" + 
                    "(System::Xml::XmlDocument^ xmlDoc=\"", xmlDoc, "\")" };

            IEnumerator<MapDocument> enumerator = m_documents.GetEnumerator();
            if (enumerator.MoveNext())
            {
                MapDocument doc;

                do
                {
                    doc = enumerator.Current;
                    if (doc.XmlDocument == xmlDoc)
                        return doc;
                }
                while (enumerator.MoveNext());
            }
            return null;
        }

        /// <summary>
        /// Linear search returning the first document in list order with this ID; with several
        /// unpublished maps at ID 0, only the earliest one is found.
        /// </summary>
        public MapDocument GetDocumentFromID(int id)
        {
            object[] msg = { "MapDocument^ MapApplication::GetDocumentFromID" + 
                    "(MapID_t id=\"", id, "\")" };

            IEnumerator<MapDocument> enumerator = m_documents.GetEnumerator();
            if (enumerator.MoveNext())
            {
                MapDocument doc;

                do
                {
                    doc = enumerator.Current;
                    if (doc.ID == id)
                        return doc;
                }
                while (enumerator.MoveNext());
            }
            return null;
        }

        // Create icon from cache
        public bool IsHashValid(MapPictureListItem item)
        {
            object[] msg = { "bool MapApplication::IsHashValid" + 
                    "(MapPictureListItem^ item=\"", item, "\")" };

            // Compares the item's Hash with the text stored in the ".md5" sidecar of its picture
            // in the folder for its type. The comparison is exact and case-sensitive, and a
            // missing or unreadable sidecar reads as string.Empty. Throws for a null item, a
            // picture that is neither icon nor image, an empty cache folder, or a file name that
            // resolves outside that folder.
            if (null != item)
            {
                string itemHash = item.Hash;
                string fileHash = string.Empty;
                string cacheFolder = string.Empty;
                if (item is IconListItem)
                {
                    cacheFolder = IconCacheFolder;
                }
                else
                    if (item is ImageListItem)
                {
                    cacheFolder = ImageCacheFolder;
                }
                else
                {
                    throw new System.Exception("Invalid object pointer for MapPictureListItem!");
                }
                if (!String.IsNullOrEmpty(cacheFolder))
                {
                    string filePath = GetCacheFilePath(cacheFolder, item.FileName);
                    fileHash = ReadMD5HashFile(filePath);

                    return (itemHash == fileHash);
                }
                else
                {
                    throw new System.Exception("Empty cache folder name in MapApplication::IsHashValid!");
                }
            }
            else
            {
                throw new System.Exception("Invalid argument for MapApplication::IsHashValid!");
            }
        }
        
        /// <summary>
        /// Stores picture bytes plus the item's hash as a file and ".md5" sidecar in the folder for
        /// its type. A null item or data and an unknown picture type throw, while an empty cache
        /// folder makes the call do nothing. Write errors are swallowed inside
        /// WriteBinaryFileWithMD5Hash, so the caller is not told whether the write succeeded.
        /// </summary>
        public void WritePictureToCache(MapPictureListItem item, byte[] picture)
        {
            object[] msg = { "void MapApplication::WritePictureToCache" +
                    "(MapPictureListItem^ item=\"", item, "\", QUARALORNetworkLink::BinaryData_t^ picture=\"", picture, "\")" };

            if (null != item && null != picture)
            {
                string cacheFolder = string.Empty;
                if (item is IconListItem)
                {
                    cacheFolder = IconCacheFolder;
                }
                else
                    if (item is ImageListItem)
                {
                    cacheFolder = ImageCacheFolder;
                }
                else
                {
                    throw new System.Exception("Invalid object pointer for WritePictureToCache!");
                }
                if (!String.IsNullOrEmpty(cacheFolder))
                {
                    string filePath = GetCacheFilePath(cacheFolder, item.FileName);
                    WriteBinaryFileWithMD5Hash(filePath, picture, item.Hash);
                }
            }
            else
            {
                throw new System.Exception("Invalid argument for MapApplication::WritePictureToCache!");
            }
        }

        // Add icon to list (will overwrite current entry, if an item with the same id has been defined!)
        public void AddIcon(IconListItem item)
        {
            // Upsert by ID: an existing icon with the same ID receives the new data through Copy
            // and stays the instance in the list, so the passed item itself is not stored;
            // otherwise the item is appended. Icons get no guid entry, unlike groups, devices and
            // monitors.
            object[] msg = { "void MapApplication::AddIcon(IconListItem^ item=\"", item, "\")" };

            IEnumerator<IconListItem> enumerator = m_icons.GetEnumerator();
            if (enumerator.MoveNext())
            {
                IconListItem icon;

                do
                {
                    icon = enumerator.Current;
                    if (icon.ID == item.ID)
                    {
                        icon.Copy(item);
                        return;
                    }
                }
                while (enumerator.MoveNext());
            }
            m_icons.Add(item);
        }
        /// <summary>
        /// Linear search by exact, case-sensitive ID, first match. GetIconFromName and the
        /// cache-folder scan pass file names here, so they find an icon only when its ID equals
        /// that file name.
        /// </summary>
        public IconListItem GetIconFromID(string id)
        {
            object[] msg = { "IconListItem^ MapApplication::GetIconFromID" +
                    "(IconListItem::ID_t id=\"", id, "\")" };

            IEnumerator<IconListItem> enumerator = m_icons.GetEnumerator();
            if (enumerator.MoveNext())
            {
                IconListItem icon;

                do
                {
                    icon = enumerator.Current;
                    if (icon.ID == id)
                        return icon;
                }
                while (enumerator.MoveNext());
            }
            return null;
        }
        /// <summary>
        /// Copies all icon IDs and sorts them with the default string comparer, which is
        /// culture-sensitive. GetDefaultIcon takes the first entry, so with "Bus.png" and
        /// "arrow.png" the default is "arrow.png".
        /// </summary>
        public string[] GetIconIDs()
        {
            int numItems = 0;
            string[] ids = new string[m_icons.Count];

            IEnumerator<IconListItem> enumerator = m_icons.GetEnumerator();
            if (enumerator.MoveNext())
            {
                do
                {
                    IconListItem item = enumerator.Current;
                    ids[numItems] = item.ID;
                    ++numItems;
                }
                while (enumerator.MoveNext());
            }
            Array.Sort(ids);
            return ids;
        }
        public IconListItem GetIconFromName(string filename)
        {
            object[] msg = { "IconListItem^ MapApplication::GetIconFromName" + 
                    "(System::String^ filename=\"", filename, "\")" };

            return GetIconFromID(filename);
        }
        public IconListItem GetDefaultIcon()
        {
            // Null only when no icons are loaded.
            string[] ids = GetIconIDs();
            if (ids.Length > 0)
                return GetIconFromID(ids[0]);
            else
                return null;
        }

        // Add image to list (will overwrite current entry, if an item with the same id has been defined!)
        public void AddImage(ImageListItem item)
        {
            object[] msg = { "void MapApplication::AddImage(ImageListItem^ item=\"", item, "\")" };

            // The ID is read once before the loop; otherwise the same upsert rule as AddIcon
            // applies, and images get no guid entry either.
            IEnumerator<ImageListItem> enumerator = m_images.GetEnumerator();
            if (enumerator.MoveNext())
            {
                ImageListItem image;
                string itemId = item.ID;

                do
                {
                    image = enumerator.Current;
                    if (image.ID == itemId)
                    {
                        image.Copy(item);
                        return;
                    }
                }
                while (enumerator.MoveNext());
            }
            m_images.Add(item);
        }
        public ImageListItem GetImageFromID(string id)
        {
            object[] msg = { "ImageListItem^ MapApplication::GetImageFromID" + 
                    "(ImageListItem::ID_t id=\"", id, "\")" };

            IEnumerator<ImageListItem> enumerator = m_images.GetEnumerator();
            if (enumerator.MoveNext())
            {
                ImageListItem image;

                do
                {
                    image = enumerator.Current;
                    if (image.ID == id)
                        return image;
                }
                while (enumerator.MoveNext());
            }
            return null;
        }
        public string[] GetImageIDs()
        {
            int numItems = 0;
            string[] ids = new string[m_images.Count];

            IEnumerator<ImageListItem> enumerator = m_images.GetEnumerator();
            if (enumerator.MoveNext())
            {
                do
                {
                    ImageListItem item = enumerator.Current;
                    ids[numItems] = item.ID;
                    ++numItems;
                }
                while (enumerator.MoveNext());
            }
            Array.Sort(ids);
            return ids;
        }
        public ImageListItem GetImageFromName(string filename)
        {
            // File names are looked up as image IDs, with the same equality rule as
            // GetImageFromID.
            object[] msg = { "ImageListItem^ MapApplication::GetImageFromName" + 
                    "(System::String^ filename=\"", filename, "\")" };

            return GetImageFromID(filename);
        }

        public ImageListItem GetDefaultImage()
        {
            // Smallest image ID in culture-sensitive order; null when no images are loaded.
            string[] ids = GetImageIDs();
            if (ids.Length > 0)
                return GetImageFromID(ids[0]);
            else
                return null;
        }

        // Add device to list (will overwrite current entry, if an item with the same id has been defined!)
        public void AddDevice(DeviceListItem item)
        {
            // Upsert by ID. An existing device keeps its instance, its GuidListItem and its
            // guid-map entry and only copies the new data. A new device gets a GuidListItem of
            // type Device and is added to the list, the ID map and the guid map together, which
            // keeps all three in step.
            object[] msg = { "void MapApplication::AddDevice(DeviceListItem^ item=\"", item, "\")" };

            IEnumerator<DeviceListItem> enumerator = m_devices.GetEnumerator();
            if (enumerator.MoveNext())
            {
                DeviceListItem device;

                do
                {
                    device = enumerator.Current;
                    if (device.ID == item.ID)
                    {
                        device.Copy(item);
                        return;
                    }
                }
                while (enumerator.MoveNext());
            }

            GuidListItem guidItem = new GuidListItem(GuidListItem.Type_t.Device, item.ID);
            item.GuidItem = guidItem;

            m_devices.Add(item);
            m_deviceId2Item.Add(item.ID, item);
            m_guid2Item.Add(guidItem.Guid, guidItem);
        }
       
        /// <summary>
        /// Linear scan of the list; it yields the same item the ID map holds, because AddDevice
        /// updates both together.
        /// </summary>
        public DeviceListItem GetDeviceFromID(int id)
        {
            object[] msg = { "DeviceListItem^ MapApplication::GetDeviceFromID" +
                    "(DeviceListItem::ID_t id=\"", id, "\")" };

            IEnumerator<DeviceListItem> enumerator = m_devices.GetEnumerator();
            if (enumerator.MoveNext())
            {
                DeviceListItem device;

                do
                {
                    device = enumerator.Current;
                    if (device.ID == id)
                        return device;
                }
                while (enumerator.MoveNext());
            }
            return null;
        }

        /// <summary>
        /// Sorted ascending copy of all device IDs; GetDefaultDevice takes the first, the lowest.
        /// Example: IDs 42, 7 and 19 give [7, 19, 42] and default device 7.
        /// </summary>
        public int[] GetDeviceIDs()
        {
            int numItems = 0;
            int[] ids = new int[m_devices.Count];

            IEnumerator<DeviceListItem> enumerator = m_devices.GetEnumerator();
            if (enumerator.MoveNext())
            {
                do
                {
                    DeviceListItem item = enumerator.Current;
                    ids[numItems] = item.ID;
                    ++numItems;
                }
                while (enumerator.MoveNext());
            }
            Array.Sort(ids);
            return ids;
        }

        /// <summary>
        /// Exact, case-sensitive match on EntityName; with duplicate names the first device in list
        /// order wins.
        /// </summary>
        public DeviceListItem GetDeviceFromName(string deviceName)
        {
            object[] msg = { "DeviceListItem^ MapApplication::GetDeviceFromName" +
                    "(System::String^ deviceName=\"", deviceName, "\")" };

            IEnumerator<DeviceListItem> enumerator = m_devices.GetEnumerator();
            if (enumerator.MoveNext())
            {
                DeviceListItem device;

                do
                {
                    device = enumerator.Current;
                    if (device.EntityName == deviceName)
                        return device;
                }
                while (enumerator.MoveNext());
            }
            return null;
        }

        public DeviceListItem GetDefaultDevice()
        {
            int[] ids = GetDeviceIDs();
            if (ids.Length > 0)
                return GetDeviceFromID(ids[0]);
            else
                return null;
        }

        /// <summary>
        /// 0 when no devices are loaded, so callers cannot tell that apart from a device whose ID
        /// is 0.
        /// </summary>
        public int GetDefaultDeviceID()
        {
            DeviceListItem item = GetDefaultDevice();
            return null != item ? item.ID : 0;
        }

        /// <summary>
        /// First icon in list order whose flags include FlagKeys_isDeviceDefault; null when no icon
        /// has it.
        /// </summary>
        public IconListItem GetDefaultDeviceIcon()
        {
            IEnumerator<IconListItem> enumerator = m_icons.GetEnumerator();
            if (enumerator.MoveNext())
            {
                IconListItem icon;

                do
                {
                    icon = enumerator.Current;
                    if (IconFlags.HasFlag(icon.Flags, IconFlags.FlagKeys.FlagKeys_isDeviceDefault) == true)
                        return icon;
                }
                while (enumerator.MoveNext());
            }
            return null;
        }

        // Add group to list (will overwrite current entry, if an item with the same id has been defined!)
        public void AddGroup(GroupListItem item)
        {
            // Same upsert as AddDevice, with a GuidListItem of type Group and the group ID map.
            object[] msg = { "void MapApplication::AddGroup(GroupListItem^ item=\"", item, "\")" };

            IEnumerator<GroupListItem> enumerator = m_groups.GetEnumerator();
            if (enumerator.MoveNext())
            {
                GroupListItem group;

                do
                {
                    group = enumerator.Current;
                    if (group.ID == item.ID)
                    {
                        group.Copy(item);
                        return;
                    }
                }
                while (enumerator.MoveNext());
            }

            GuidListItem guidItem = new GuidListItem(GuidListItem.Type_t.Group, item.ID);
            item.GuidItem = guidItem;

            m_groups.Add(item);
            m_groupId2Item.Add(item.ID, item);
            m_guid2Item.Add(guidItem.Guid, guidItem);
        }
        
        /// <summary>
        /// Dictionary lookup instead of a list scan; null when the ID is unknown.
        /// </summary>
        public GroupListItem GetGroupFromID(int id)
        {
            object[] msg = { "GroupListItem^ MapApplication::GetGroupFromID" +
                    "(GroupListItem::ID_t id=\"", id, "\")" };

            GroupListItem item = null;
            if (!m_groupId2Item.TryGetValue(id, out item))
                return null;
            return item;
        }

        public int[] GetGroupIDs()
        {
            int numItems = 0;
            // Sorted ascending, so GetDefaultGroup picks the lowest group ID.
            int[] ids = new int[m_groups.Count];

            IEnumerator<GroupListItem> enumerator = m_groups.GetEnumerator();
            if (enumerator.MoveNext())
            {
                do
                {
                    GroupListItem item = enumerator.Current;
                    ids[numItems] = item.ID;
                    ++numItems;
                }
                while (enumerator.MoveNext());
            }
            Array.Sort(ids);
            return ids;
        }

        public GroupListItem GetGroupFromName(string groupName)
        {
            object[] msg = { "GroupListItem^ MapApplication::GetGroupFromName" +
                    "(System::String^ groupName=\"", groupName, "\")" };

            // Exact, case-sensitive match on EntityName; the first group in list order wins.
            IEnumerator<GroupListItem> enumerator = m_groups.GetEnumerator();
            if (enumerator.MoveNext())
            {
                GroupListItem group;

                do
                {
                    group = enumerator.Current;
                    if (group.EntityName == groupName)
                        return group;
                }
                while (enumerator.MoveNext());
            }
            return null;
        }

        public GroupListItem GetDefaultGroup()
        {
            int[] ids = GetGroupIDs();
            if (ids.Length > 0)
                return GetGroupFromID(ids[0]);
            else
                return null;
        }

        public int GetDefaultGroupID()
        {
            GroupListItem item = GetDefaultGroup();
            // 0 when no groups are loaded.
            return null != item ? item.ID : 0;
        }

        /// <summary>
        /// First icon in list order with FlagKeys_isGroupDefault; null when none has it.
        /// </summary>
        public IconListItem GetDefaultGroupIcon()
        {
            IEnumerator<IconListItem> enumerator = m_icons.GetEnumerator();
            if (enumerator.MoveNext())
            {
                IconListItem icon;

                do
                {
                    icon = enumerator.Current;
                    if (IconFlags.HasFlag(icon.Flags, IconFlags.FlagKeys.FlagKeys_isGroupDefault) == true)
                        return icon;
                }
                while (enumerator.MoveNext());
            }
            return null;
        }

        // Add monitor to list (will overwrite current entry, if an item with the same id has been defined!)
        public void AddMonitor(MonitorListItem item)
        {
            // Same upsert as AddDevice, with a GuidListItem of type Monitor and the monitor ID
            // map.
            object[] msg = { "void MapApplication::AddMonitor(MonitorListItem^ item=\"", item, "\")" };

            IEnumerator<MonitorListItem> enumerator = m_monitors.GetEnumerator();
            if (enumerator.MoveNext())
            {
                MonitorListItem monitor;

                do
                {
                    monitor = enumerator.Current;
                    if (monitor.ID == item.ID)
                    {
                        monitor.Copy(item);
                        return;
                    }
                }
                while (enumerator.MoveNext());
            }

            GuidListItem guidItem = new GuidListItem(GuidListItem.Type_t.Monitor, item.ID);
            item.GuidItem = guidItem;

            m_monitors.Add(item);
            m_monitorId2Item.Add(item.ID, item);
            m_guid2Item.Add(guidItem.Guid, guidItem);
        }

        public MonitorListItem GetMonitorFromID(int id)
        {
            object[] msg = { "MonitorListItem^ MapApplication::GetMonitorFromID" +
                    "(MonitorListItem::ID_t id=\"", id, "\")" };

            // Linear scan; returns the same item held by m_monitorId2Item.
            IEnumerator<MonitorListItem> enumerator = m_monitors.GetEnumerator();
            if (enumerator.MoveNext())
            {
                MonitorListItem monitor;

                do
                {
                    monitor = enumerator.Current;
                    if (monitor.ID == id)
                        return monitor;
                }
                while (enumerator.MoveNext());
            }
            return null;
        }

        public int[] GetMonitorIDs()
        {
            int numItems = 0;
            int[] ids = new int[m_monitors.Count];

            IEnumerator<MonitorListItem> enumerator = m_monitors.GetEnumerator();
            if (enumerator.MoveNext())
            {
                do
                {
                    MonitorListItem item = enumerator.Current;
                    ids[numItems] = item.ID;
                    ++numItems;
                }
                while (enumerator.MoveNext());
            }
            Array.Sort(ids);
            return ids;
        }

        public MonitorListItem GetMonitorFromName(string monitorName)
        {
            object[] msg = { "MonitorListItem^ MapApplication::GetMonitorFromName" +
                    "(System::String^ monitorName=\"", monitorName, "\")" };

            IEnumerator<MonitorListItem> enumerator = m_monitors.GetEnumerator();
            if (enumerator.MoveNext())
            {
                MonitorListItem monitor;

                do
                {
                    monitor = enumerator.Current;
                    if (monitor.EntityName == monitorName)
                        return monitor;
                }
                while (enumerator.MoveNext());
            }
            return null;
        }

        public MonitorListItem GetDefaultMonitor()
        {
            // Lowest monitor ID after sorting; null when no monitors are loaded.
            int[] ids = GetMonitorIDs();
            if (ids.Length > 0)
                return GetMonitorFromID(ids[0]);
            else
                return null;
        }

        public int GetDefaultMonitorID()
        {
            MonitorListItem item = GetDefaultMonitor();
            return null != item ? item.ID : 0;
        }

        /// <summary>
        /// Dispatches on the XML tag: "inmobject" selects devices and "inmnetwork" selects groups,
        /// compared by exact, case-sensitive string value. Any other tag gives null, and monitors
        /// cannot be reached through these entity methods.
        /// </summary>
        public MapEntityListItem GetEntityFromID(string xmlTag, int id)
        {
            object[] msg = { "MapEntityListItem^ MapApplication::GetEntityFromID" +
                    "(System::String^ xmlTag=\"", xmlTag, "\", MapEntityListItem::ID_t id=\"", id, "\")" };

            if (@"inmobject" == xmlTag)
                return GetDeviceFromID(id);
            else
                if (@"inmnetwork" == xmlTag)
                return GetGroupFromID(id);
            else
                return null;
        }

        /// <summary>
        /// An unknown tag yields an empty array rather than null, so callers can iterate the result
        /// directly.
        /// </summary>
        public int[] GetEntityIDs(string xmlTag)
        {
            int[] none = new int[0];

            object[] msg = { "array<MapEntityListItem::ID_t>^ MapApplication::GetEntityIDs" +
                    "(System::String^ xmlTag=\"", xmlTag, "\")" };

            if (@"inmobject" == xmlTag)
                return GetDeviceIDs();
            else
                if (@"inmnetwork" == xmlTag)
                return GetGroupIDs();
            else
                return none;
        }

        public MapEntityListItem GetEntityFromName(string xmlTag, string entityName)
        {
            object[] msg = { "MapEntityListItem^ MapApplication::GetEntityFromName" +
                    "(System::String^ xmlTag=\"", xmlTag, "\", System::String^ entityName=\"", entityName, "\")" };

            if (@"inmobject" == xmlTag)
                return GetDeviceFromName(entityName);
            else
                if (@"inmnetwork" == xmlTag)
                return GetGroupFromName(entityName);
            else
                return null;
        }

        /// <summary>
        /// Null both for an unknown tag and for a known tag whose list is empty.
        /// </summary>
        public MapEntityListItem GetDefaultEntity(string xmlTag)
        {
            object[] msg = { "MapEntityListItem^ MapApplication::GetDefaultEntity" +
                    "(System::String^ xmlTag=\"", xmlTag, "\")" };

            if (@"inmobject" == xmlTag)
                return GetDefaultDevice();
            if (@"inmnetwork" == xmlTag)
                return GetDefaultGroup();

            return null;
        }

        /// <summary>
        /// 0 for an unknown tag and for an empty list alike.
        /// </summary>
        public int GetDefaultEntityID(string xmlTag)
        {
            object[] msg = { "ExternalEntityID_t MapApplication::GetDefaultEntityID" +
                    "(System::String^ xmlTag=\"", xmlTag, "\")" };

            if (@"inmobject" == xmlTag)
                return GetDefaultDeviceID();
            else
                if (@"inmnetwork" == xmlTag)
                return GetDefaultGroupID();
            else
                return 0;
        }

        /// <summary>
        /// Picks the default icon flag that matches the tag; null for any other tag.
        /// </summary>
        public IconListItem GetDefaultEntityIcon(string xmlTag)
        {
            object[] msg = { "IconListItem^ MapApplication::GetDefaultEntityIcon" +
                    "(System::String^ xmlTag=\"", xmlTag, "\")" };

            if (@"inmobject" == xmlTag)
                return GetDefaultDeviceIcon();
            else
                if (@"inmnetwork" == xmlTag)
                return GetDefaultGroupIcon();
            else
                return null;
        }

        /// <summary>
        /// One map covers all guid-carrying entities; null when the guid was never registered.
        /// </summary>
        public GuidListItem GetItemFromGuid(ulong guid)
        {
            GuidListItem item = null;
            if (m_guid2Item.TryGetValue(guid, out item))
                return item;
            return null;
        }

        /// <summary>
        /// The type check keeps a guid of one kind from yielding an ID of another: a device guid
        /// passed here gives 0, as does an unknown guid.
        /// </summary>
        public int GetGroupIDFromGuid(ulong guid)
        {
            GuidListItem item = GetItemFromGuid(guid);
            return (null != item && item.Type == GuidListItem.Type_t.Group) ? item.ID : 0;
        }

        public int GetDeviceIDFromGuid(ulong guid)
        {
            GuidListItem item = GetItemFromGuid(guid);
            return (null != item && item.Type == GuidListItem.Type_t.Device) ? item.ID : 0;
        }

        public int GetMonitorIDFromGuid(ulong guid)
        {
            GuidListItem item = GetItemFromGuid(guid);
            return (null != item && item.Type == GuidListItem.Type_t.Monitor) ? item.ID : 0;
        }

        /// <summary>
        /// Returns GuidListItem.InvalidGuid for an unknown ID; the null check also covers a null
        /// value stored under the ID.
        /// </summary>
        public ulong GetGuidFromGroupID(int id)
        {
            GroupListItem groupItem = null;
            if (m_groupId2Item.TryGetValue(id, out groupItem) && null != groupItem)
                return groupItem.Guid;
            return GuidListItem.InvalidGuid;
        }

        public ulong GetGuidFromDeviceID(int id)
        {
            DeviceListItem deviceItem = null;
            if (m_deviceId2Item.TryGetValue(id, out deviceItem) && null != deviceItem)
                return deviceItem.Guid;
            return GuidListItem.InvalidGuid;
        }

        public ulong GetGuidFromMonitorID(int id)
        {
            MonitorListItem monitorItem = null;
            if (m_monitorId2Item.TryGetValue(id, out monitorItem) && null != monitorItem)
                return monitorItem.Guid;
            return GuidListItem.InvalidGuid;
        }

        /// <summary>
        /// Two lookups: the group by ID, then the group whose ID equals its ParentID. Null when
        /// either is unknown.
        /// </summary>
        public GroupListItem GetGroupParentFromID(int id)
        {
            GroupListItem item = GetGroupFromID(id);
            if (null != item)
                return GetGroupFromID(item.ParentID);
            return null;
        }

        /// <summary>
        /// Scans all groups for those whose ParentID equals id, in list order; only direct children
        /// are returned, and an empty list, not null, when none match.
        /// </summary>
        public List<GroupListItem> GetGroupChildrenFromID(int id)
        {
            List<GroupListItem> list = new List<GroupListItem>();

            IEnumerator<GroupListItem> enumerator = m_groups.GetEnumerator();
            if (enumerator.MoveNext())
            {
                GroupListItem item;

                do
                {
                    item = enumerator.Current;
                    if (item.ParentID == id)
                        list.Add(item);
                }
                while (enumerator.MoveNext());
            }
            return list;
        }

        // Methods used for binding / unbinding of our application with the Windows Forms framework
        public void BindXmlTagToTag(string xmlTag, object tag)
        {
            // Stores a pair holding only the selection type derived from the tag and the tag
            // object; unknown tags map to SingleEntity, so every call adds a pair.
            object[] msg = { "void MapApplication::BindXmlTagToTag" +
                    "(System::String^ xmlTag=\"", xmlTag, "\", System::Object^ tag=\"", tag, "\")" };

            m_xmlNodeTreeNodeCollection.Add(new XmlNodeTreeNodePair(XmlTagToMultiSelectionType(xmlTag), tag));
        }

        public void BindXmlNode(System.Xml.XmlDocument xmlDoc, System.Xml.XmlNode xmlNode, object tag)
        {
            object[] msg = { "void MapApplication::BindXmlNode" +
                    "(System::Xml::XmlDocument^ xmlDoc=\"", xmlDoc, "\", System::Xml::XmlNode^ xmlNode=\"", xmlNode, "\", System::Object^ tag=\"", tag, "\")" };

            // The shorter BindXmlNode and BindTreeNode overloads pass null for the missing
            // document, node or tag and all end in BindXmlNodeWithTreeNode.
            BindXmlNodeWithTreeNode(xmlDoc, xmlNode, null, tag);
        }

        public void BindXmlNode(System.Xml.XmlDocument xmlDoc, System.Xml.XmlNode xmlNode)
        {
            object[] msg = { "void MapApplication::BindXmlNode" +
                    "(System::Xml::XmlDocument^ xmlDoc=\"", xmlDoc, "\", System::Xml::XmlNode^ xmlNode=\"", xmlNode, "\")" };

            BindXmlNode(xmlDoc, xmlNode, null);
        }

        public void BindXmlNode(System.Xml.XmlNode xmlNode)
        {
            object[] msg = { "void MapApplication::BindXmlNode" +
                    "(System::Xml::XmlNode^ xmlNode=\"", xmlNode, "\")" };

            BindXmlNode(null, xmlNode);
        }

        public void BindTreeNode(System.Xml.XmlDocument xmlDoc, System.Windows.Forms.TreeNode treeNode, object tag)
        {
            object[] msg = { "void MapApplication::BindTreeNode" +
                    "(System::Xml::XmlDocument^ xmlDoc=\"", xmlDoc, "\", System::Windows::Forms::TreeNode^ treeNode=\"", treeNode, "\", System::Object^ tag=\"", tag, "\")" };

            BindXmlNodeWithTreeNode(xmlDoc, null, treeNode, tag);
        }

        public void BindTreeNode(System.Xml.XmlDocument xmlDoc, System.Windows.Forms.TreeNode treeNode)
        {
            object[] msg = { "void MapApplication::BindTreeNode" +
                    "(System::Xml::XmlDocument^ xmlDoc=\"", xmlDoc, "\", System::Windows::Forms::TreeNode^ treeNode=\"", treeNode, "\")" };

            BindTreeNode(xmlDoc, treeNode, null);
        }

        public void BindTreeNode(System.Windows.Forms.TreeNode treeNode)
        {
            object[] msg = { "void MapApplication::BindTreeNode" +
                    "(System::Windows::Forms::TreeNode^ treeNode=\"", treeNode, "\")" };

            BindTreeNode(null, treeNode);
        }

        public void BindXmlNodeWithTreeNode(System.Xml.XmlDocument xmlDoc, System.Xml.XmlNode xmlNode, System.Windows.Forms.TreeNode treeNode, object tag)
        {
            object[] msg = { "void MapApplication::BindXmlNodeWithTreeNode" +
                    "(System::Xml::XmlDocument^ xmlDoc=\"", xmlDoc, "\", System::Xml::XmlNode^ xmlNode=\"", xmlNode, "\", System::Windows::Forms::TreeNode^ treeNode=\"", treeNode, "\", System::Object^ tag=\"", tag, "\")" };

            // Appends unconditionally: binding the same node twice leaves two pairs, and every
            // lookup returns the first.
            m_xmlNodeTreeNodeCollection.Add(new XmlNodeTreeNodePair(xmlDoc, xmlNode, treeNode, tag));
        }

        public void BindXmlNodeWithTreeNode(System.Xml.XmlDocument xmlDoc, System.Xml.XmlNode xmlNode, System.Windows.Forms.TreeNode treeNode)
        {
            object[] msg = { "void MapApplication::BindXmlNodeWithTreeNode" +
                    "(System::Xml::XmlDocument^ xmlDoc=\"", xmlDoc, "\", System::Xml::XmlNode^ xmlNode=\"", xmlNode, "\", System::Windows::Forms::TreeNode^ treeNode=\"", treeNode, "\")" };

            BindXmlNodeWithTreeNode(xmlDoc, xmlNode, treeNode, null);
        }

        public void BindXmlNodeWithTreeNode(System.Xml.XmlNode xmlNode, System.Windows.Forms.TreeNode treeNode, object tag)
        {
            object[] msg = { "void MapApplication::BindXmlNodeWithTreeNode" +
                    "(System::Xml::XmlNode^ xmlNode=\"", xmlNode, "\", System::Windows::Forms::TreeNode^ treeNode=\"", treeNode, "\", System::Object^ tag=\"", tag, "\")" };

            BindXmlNodeWithTreeNode(null, xmlNode, treeNode, tag);
        }

        public void BindXmlNodeWithTreeNode(System.Xml.XmlNode xmlNode, System.Windows.Forms.TreeNode treeNode)
        {
            object[] msg = { "void MapApplication::BindXmlNodeWithTreeNode" +
                    "(System::Xml::XmlNode^ xmlNode=\"", xmlNode, "\", System::Windows::Forms::TreeNode^ treeNode=\"", treeNode, "\")" };

            BindXmlNodeWithTreeNode(null, xmlNode, treeNode);
        }

        /// <summary>
        /// Linear reference search on Key; first match wins, null when none. A null argument is
        /// compared like any other reference and matches a pair whose Key is null.
        /// </summary>
        public System.Windows.Forms.TreeNode LookupTreeNodeByXmlNode(System.Xml.XmlNode xmlNode)
        {
            object[] msg = { "System::Windows::Forms::TreeNode^ MapApplication::LookupTreeNodeByXmlNode" +
                    "(System::Xml::XmlNode^ xmlNode=\"", xmlNode, "\")" };

            IEnumerator<XmlNodeTreeNodePair> enumerator = m_xmlNodeTreeNodeCollection.GetEnumerator();
            if (enumerator.MoveNext())
            {
                XmlNodeTreeNodePair pair;

                do
                {
                    pair = enumerator.Current;
                    if (pair.Key == xmlNode)
                        return pair.Value;
                }
                while (enumerator.MoveNext());
            }
            return null;
        }

        /// <summary>
        /// Reverse of LookupTreeNodeByXmlNode, comparing each pair's Value by reference and
        /// returning the Key of the first match.
        /// </summary>
        public System.Xml.XmlNode LookupXmlNodeByTreeNode(System.Windows.Forms.TreeNode treeNode)
        {
            object[] msg = { "System::Xml::XmlNode^ MapApplication::LookupXmlNodeByTreeNode" +
                    "(System::Windows::Forms::TreeNode^ treeNode=\"", treeNode, "\")" };

            IEnumerator<XmlNodeTreeNodePair> enumerator = m_xmlNodeTreeNodeCollection.GetEnumerator();
            if (enumerator.MoveNext())
            {
                XmlNodeTreeNodePair pair;

                do
                {
                    pair = enumerator.Current;
                    if (pair.Value == treeNode)
                        return pair.Key;
                }
                while (enumerator.MoveNext());
            }
            return null;
        }

        /// <summary>
        /// Returns the XmlDocument stored in the first pair whose Value is this tree node; null
        /// when no pair matches.
        /// </summary>
        public System.Xml.XmlDocument LookupXmlDocumentByTreeNode(System.Windows.Forms.TreeNode treeNode)
        {
            object[] msg = { "System::Xml::XmlDocument^ MapApplication::LookupXmlDocumentByTreeNode" +
                    "(System::Windows::Forms::TreeNode^ treeNode=\"", treeNode, "\")" };

            IEnumerator<XmlNodeTreeNodePair> enumerator = m_xmlNodeTreeNodeCollection.GetEnumerator();
            if (enumerator.MoveNext())
            {
                XmlNodeTreeNodePair pair;

                do
                {
                    pair = enumerator.Current;
                    if (pair.Value == treeNode)
                        return pair.XmlDocument;
                }
                while (enumerator.MoveNext());
            }
            return null;
        }

        /// <summary>
        /// Returns the tag of the first pair whose selection type equals the one derived from
        /// xmlTag, e.g. "inmobject" finds the first Devices pair.
        /// </summary>
        public object LookupTagByXmlTag(string xmlTag)
        {
            object[] msg = { "System::Object^ MapApplication::LookupTagByXmlTag" +
                    "(System::String^ xmlTag=\"", xmlTag, "\")" };

            XmlNodeTreeNodePair.MultiSelectionType type = XmlTagToMultiSelectionType(xmlTag);
            if (type != XmlNodeTreeNodePair.MultiSelectionType.MultiSelectionType_None)
            {
                IEnumerator<XmlNodeTreeNodePair> enumerator = m_xmlNodeTreeNodeCollection.GetEnumerator();
                if (enumerator.MoveNext())
                {
                    XmlNodeTreeNodePair pair;

                    do
                    {
                        pair = enumerator.Current;
                        if (pair.Type == type)
                            return pair.Tag;
                    }
                    while (enumerator.MoveNext());
                }
            }
            return null;
        }

        public object LookupTagByXmlNode(System.Xml.XmlNode xmlNode)
        {
            object[] msg = { "System::Object^ MapApplication::LookupTagByXmlNode" +
                    "(System::Xml::XmlNode^ xmlNode=\"", xmlNode, "\")" };

            IEnumerator<XmlNodeTreeNodePair> enumerator = m_xmlNodeTreeNodeCollection.GetEnumerator();
            if (enumerator.MoveNext())
            {
                XmlNodeTreeNodePair pair;

                do
                {
                    pair = enumerator.Current;
                    if (pair.Key == xmlNode)
                        return pair.Tag;
                }
                while (enumerator.MoveNext());
            }
            return null;
        }

        public object LookupTagByTreeNode(System.Windows.Forms.TreeNode treeNode)
        {
            object[] msg = { "System::Object^ MapApplication::LookupTagByTreeNode" +
                    "(System::Windows::Forms::TreeNode^ treeNode=\"", treeNode, "\")" };

            IEnumerator<XmlNodeTreeNodePair> enumerator = m_xmlNodeTreeNodeCollection.GetEnumerator();
            if (enumerator.MoveNext())
            {
                XmlNodeTreeNodePair pair;

                do
                {
                    pair = enumerator.Current;
                    if (pair.Value == treeNode)
                        return pair.Tag;
                }
                while (enumerator.MoveNext());
            }
            return null;
        }

        /// <summary>
        /// Removes every pair whose Type equals the type mapped from xmlTag. After each removal the
        /// scan restarts at index 0, so all matches go even though later indices shift; with n
        /// pairs this can take up to n squared comparisons.
        /// </summary>
        public void UnbindXmlTag(string xmlTag)
        {
            object[] msg = { "void MapApplication::UnbindXmlTag" +
                    "(System::String^ xmlTag=\"", xmlTag, "\")" };

            int i = 0;
            if (i < m_xmlNodeTreeNodeCollection.Count)
            {
                do
                {
                    XmlNodeTreeNodePair.MultiSelectionType type = XmlTagToMultiSelectionType(xmlTag);
                    if (type != XmlNodeTreeNodePair.MultiSelectionType.MultiSelectionType_None)
                    {
                        XmlNodeTreeNodePair pair = m_xmlNodeTreeNodeCollection[i];
                        if (pair.Type == type)
                        {
                            m_xmlNodeTreeNodeCollection.RemoveAt(i);
                            i = 0;
                            continue;
                        }
                    }
                    ++i;
                }
                while (i < m_xmlNodeTreeNodeCollection.Count);
            }
        }

        /// <summary>
        /// Removes every pair whose Key is this node, restarting at index 0 after each removal.
        /// Trace with pairs [A, B, A]: index 0 is removed, the scan restarts, B is kept, A at index
        /// 1 is removed, leaving [B].
        /// </summary>
        public void UnbindXmlNode(System.Xml.XmlNode xmlNode)
        {
            object[] msg = { "void MapApplication::UnbindXmlNode" +
                    "(System::Xml::XmlNode^ xmlNode=\"", xmlNode, "\")" };

            int i = 0;
            if (i < m_xmlNodeTreeNodeCollection.Count)
            {
                do
                {
                    XmlNodeTreeNodePair pair = m_xmlNodeTreeNodeCollection[i];
                    if (pair.Key == xmlNode)
                    {
                        m_xmlNodeTreeNodeCollection.RemoveAt(i);
                        i = 0;
                    }
                    else
                        ++i;
                }
                while (i < m_xmlNodeTreeNodeCollection.Count);
            }
        }

        /// <summary>
        /// Same restart-from-zero removal as UnbindXmlNode, matching each pair's Value against the
        /// tree node.
        /// </summary>
        public void UnbindTreeNode(System.Windows.Forms.TreeNode treeNode)
        {
            object[] msg = { "void MapApplication::UnbindTreeNode" +
                    "(System::Windows::Forms::TreeNode^ treeNode=\"", treeNode, "\")" };

            int i = 0;
            if (i < m_xmlNodeTreeNodeCollection.Count)
            {
                do
                {
                    XmlNodeTreeNodePair pair = m_xmlNodeTreeNodeCollection[i];
                    if (pair.Value == treeNode)
                    {
                        m_xmlNodeTreeNodeCollection.RemoveAt(i);
                        i = 0;
                    }
                    else
                        ++i;
                }
                while (i < m_xmlNodeTreeNodeCollection.Count);
            }
        }

        // Methods used for important information flow back to the user
        public void AddStatusMessage(string _msg)
        {
            // Pushed texts stay queued until the status timer pops them, newest first; the stack
            // has no size limit.
            object[] msg = { "void MapApplication::AddStatusMessage" +
                    "(System::String^ _msg=\"", _msg, "\")" };

            m_StatusMessages.Push(_msg);
        }

        /// <summary>
        /// Asks the server to create a map and returns its ID through newMapId. Because newMapId is
        /// passed on by ref, any value the link wrote before a failure is kept. Only WebException
        /// is caught and handed to FailedConnectionHandler; other exceptions reach the caller.
        /// </summary>
        public void CreateDashboardMap(ref int newMapId, string mapName)
        {
            object[] msg = { "void MapApplication::CreateDashboardMap" +
                    "(MapID_t% newMapId=\"", newMapId, "\", System::String^ mapName=\"", mapName, "\")" };

            try
            {
                // Create network link
                QUARALORNetworkLink nwLink = new QUARALORNetworkLink();

                // Ask QUARALOR to create our new map
                nwLink.CreateDashboardMap(m_sessionMgr, ref newMapId, mapName);
            }
            catch (WebException webexc)
            {
                FailedConnectionHandler(webexc, @"Create dashboard map request failed.");
            }
        }

        /// <summary>
        /// A null document is ignored. Only the server map is deleted; the document stays in
        /// Documents and on the Window menu until RemoveDocument is called.
        /// </summary>
        public void DeleteDashboardMap(MapDocument doc)
        {
            object[] msg = { "void MapApplication::DeleteDashboardMap" +
                    "(MapDocument^ doc=\"", doc, "\")" };

            try
            {
                if (doc != null)
                {
                    // Create network link
                    QUARALORNetworkLink nwLink = new QUARALORNetworkLink();

                    // Ask QUARALOR to delete the map
                    nwLink.DeleteDashboardMap(m_sessionMgr, doc.ID);
                }
            }
            catch (WebException webexc)
            {
                FailedConnectionHandler(webexc, @"Delete dashboard map failed.");
            }
        }

        // Send icon to dashboard server
        public void SendIconToDashboard(ref int statusCode, ref string statusMessage, IconListItem item, byte[] iconData)
        {
            // statusCode and statusMessage are written only after the upload call returns; with a
            // null item or data, or on a WebException, they keep the caller's values.
            object[] msg = { "void MapApplication::SendIconToDashboard" +
                    "(int% statusCode=\"", statusCode, "\", System::String^% statusMessage=\"", statusMessage, 
                    "\", IconListItem^ item=\"", item, "\", QUARALORNetworkLink::IconData_t^ iconData=\"", iconData, "\")" };

            try
            {
                if (item != null && iconData != null)
                {
                    // Create network link
                    QUARALORNetworkLink nwLink = new QUARALORNetworkLink();

                    // Send the icon to QUARALOR
                    nwLink.SendIconToDashboard_v5(m_sessionMgr, item, iconData);

                    statusCode = nwLink.StatusCode;
                    statusMessage = nwLink.StatusMessage;
                }
            }
            catch (WebException webexc)
            {
                FailedConnectionHandler(webexc, @"Importing of icon failed.");
            }
        }

        // Send image to dashboard server
        public void SendImageToDashboard(ref int statusCode, ref string statusMessage, ImageListItem item, byte[] imageData)
        {
            // Works like the icon upload, except that a WebException also puts the full exception
            // text into statusMessage before the reconnect handler runs.
            object[] msg = { "void MapApplication::SendImageToDashboard" +
                    "(int% statusCode=\"", statusCode, "\", System::String^% statusMessage=\"", statusMessage,
                    "\", ImageListItem^ item=\"", item, "\", QUARALORNetworkLink::ImageData_t^ imageData=\"", imageData, "\")" };

            try
            {
                if (item != null && imageData != null)
                {
                    // Create network link
                    QUARALORNetworkLink nwLink = new QUARALORNetworkLink();

                    // Send the image to QUARALOR
                    nwLink.SendImageToDashboard_v5(m_sessionMgr, item, imageData);

                    statusCode = nwLink.StatusCode;
                    statusMessage = nwLink.StatusMessage;
                }
            }
            catch (WebException webexc)
            {
                statusMessage = webexc.ToString();
                FailedConnectionHandler(webexc, @"Importing of image failed.");
            }
        }

        /// <summary>
        /// Tick handler for the status timer. It is static and finds the application through
        /// Module1.FindApplication rather than the sender; it shows one message per tick, and with
        /// an empty stack the label keeps its last text.
        /// </summary>
        public static void UpdateStatusMessages(object myObject, EventArgs myEventArgs)
        {
            string msg = null;

            object[] param = { "void MapApplication::UpdateStatusMessages" +
                    "(Object^ myObject=\"", myObject, "\", EventArgs^ myEventArgs=\"", myEventArgs, "\")" };

            MapApplication app = Module1.FindApplication();
            if (app.GetNextStatusMessage(ref msg))
            {
                MainFrame mf = Module1.FindMainFrame();
                ToolStripStatusLabel statusLabel = mf.GetStatusLabel();
                statusLabel.Text = msg;
            }
        }

        /// <summary>
        /// Pops the newest message into _msg and returns true; with an empty stack it returns false
        /// and leaves _msg unchanged. Messages pushed A then B come out B then A.
        /// </summary>
        public bool GetNextStatusMessage(ref string _msg)
        {
            object[] msg = { "bool MapApplication::GetNextStatusMessage" +
                    "(System::String ^%_msg=\"", _msg, "\")" };

            if (m_StatusMessages.Count != 0)
            {
                _msg = m_StatusMessages.Pop() as string;
                return true;
            }
            return false;
        }

        // Internal methods
        private void CreateCacheFolders(string basePath)
        {
            // Creates the cache root and its icon and image subfolders, each only when missing,
            // with backslash-joined paths: root "cache" gives "cache\icons" and "cache\img".
            object[] msg = { "void MapApplication::CreateCacheFolders" +
                    "(System::String^ basePath=\"", basePath, "\")" };

            if (false == Directory.Exists(basePath))
                Directory.CreateDirectory(basePath);

            string iconPath = basePath + @"\" + m_cacheIconSubfolderName;
            if (false == Directory.Exists(iconPath))
                Directory.CreateDirectory(iconPath);

            string imagePath = basePath + @"\" + m_cacheImageSubfolderName;
            if (false == Directory.Exists(imagePath))
                Directory.CreateDirectory(imagePath);
        }
        private void CreateCacheFolders()
        {
            // Uses the configured cache path directly; settings must exist, and a null or empty
            // path makes Directory.CreateDirectory throw.
            CreateCacheFolders(m_appSettings.cacheFolderPath);
        }

        /// <summary>
        /// Builds the icon list in two passes: every icon the server lists is downloaded, written
        /// to the cache when the local copy is missing or its sidecar hash differs, and registered;
        /// then icons found only in the cache folder are added too. Server entries come first, so a
        /// cached file with the same ID never replaces a server entry.
        /// </summary>
        private void CreateRuntimeIconList(QUARALORNetworkLink link)
        {
            object[] msg = { "void MapApplication::CreateRuntimeIconList" +
                    "(QUARALORNetworkLink^ link=\"", link, "\")" };

            // Create a run-time list of icons based on the files found in our cache folder, ask QUARALOR
            // for updated icons included in the list and add them to the list we're going to use during our run-time...
            List<IconListItem> iconList = link.QueryIconList(m_sessionMgr);
            foreach (IconListItem item in iconList)
            {
                // Any exception for one icon, including a file name rejected by GetCacheFilePath,
                // is swallowed so the rest of the list continues; the finally block still
                // registers the item, so an icon whose download failed stays in the run-time list.
                try
                {
                    // Create local file that we're going to use for storing the icon
                    string filePath = GetCacheFilePath(IconCacheFolder, item.FileName);

                    // Check to see if we've got a file in our cache
                    // that is not containing any data, and remove it if found...

                    // When we're asking for a picture from QUARALOR the beginning of the data stream should
                    // be of this format:
                    // first long integer value = length of picture buffer
                    // rest of buffer = picture data

                    long minPictureFileLength = 4;
                    // A cached file shorter than minPictureFileLength (4 bytes) is deleted, so the
                    // File.Exists test below fails and fresh data is written; it is replaced only
                    // if the download returns data.
                    if (File.Exists(filePath))
                    {
                        FileInfo fileInfo = new FileInfo(filePath);
                        if (fileInfo.Length < minPictureFileLength)
                            fileInfo.Delete();
                    }

                    // Request the icon
                    byte[] binData = link.QueryIconData(m_sessionMgr, item);
                    // A null download leaves any existing cache file untouched. When the sidecar
                    // already matches item.Hash, the bytes just fetched are dropped and the cached
                    // file is kept.
                    if (binData != null)
                    {
                        if (File.Exists(filePath))
                        {
                            string existingHash = ReadMD5HashFile(filePath);
                            if (existingHash != item.Hash)
                            {
                                // Write new icon
                                WriteBinaryFileWithMD5Hash(filePath, binData, item.Hash);
                            }
                        }
                        else
                        {
                            // Write new icon
                            WriteBinaryFileWithMD5Hash(filePath, binData, item.Hash);
                        }
                    }
                }
                catch (System.Exception)
                {
                }
                finally
                {
                    AddIcon(item);
                }
            }

            // Create run-time list from files in cache folder - note: same icons could have transcended...
            string[] cachedFiles = Directory.GetFiles(IconCacheFolder, "*.png");
            // Only "*.png" files are scanned, so ".md5" sidecars are not picked up. The file name,
            // e.g. "pump.png", is the lookup key, and the hash comes from the file's sidecar, or
            // string.Empty when it has none.
            for (int i = 0; i < cachedFiles.Length; ++i)
            {
                string filePath = cachedFiles[i];
                string fileName = new FileInfo(filePath).Name;
                if (null == GetIconFromID(fileName))
                {
                    string hash = ReadMD5HashFile(filePath);
                    IconListItem item = IconListItem.Factory(0, fileName, hash);
                    iconList.Add(item);
                    AddIcon(item);
                }
            }
        }
        /// <summary>
        /// Same two-pass build as CreateRuntimeIconList, using the image cache folder,
        /// QueryImageList, QueryImageData and AddImage.
        /// </summary>
        private void CreateRuntimeImageList(QUARALORNetworkLink link)
        {
            object[] msg = { "void MapApplication::CreateRuntimeImageList" +
                    "(QUARALORNetworkLink^ link=\"", link, "\")" };

            // Create a run-time list of images based on the files found in our cache folder, ask QUARALOR
            // for updated images included in the list and add them to the list we're going to use during our run-time...
            List<ImageListItem> imageList = link.QueryImageList(m_sessionMgr);
            foreach (ImageListItem item in imageList)
            {
                // Per-image failures are swallowed and the finally block still registers the
                // image, as for icons.
                try
                {
                    // Create local file that we're going to use for storing the image
                    string filePath = GetCacheFilePath(ImageCacheFolder, item.FileName);

                    // Check to see if we've got a file in our cache
                    // that is not containing any data, and remove it if found...

                    // When we're asking for a picture from QUARALOR the beginning of the data stream should
                    // be of this format:
                    // first long integer value = length of picture buffer
                    // rest of buffer = picture data

                    long minPictureFileLength = 4;
                    // Files under 4 bytes are removed so the fresh download is written in their
                    // place.
                    if (File.Exists(filePath))
                    {
                        FileInfo fileInfo = new FileInfo(filePath);
                        if (fileInfo.Length < minPictureFileLength)
                            fileInfo.Delete();
                    }

                    // Request the image
                    byte[] binData = link.QueryImageData(m_sessionMgr, item);
                    if (binData != null)
                    {
                        if (File.Exists(filePath))
                        {
                            string existingHash = ReadMD5HashFile(filePath);
                            if (existingHash != item.Hash)
                            {
                                // Write new image
                                WriteBinaryFileWithMD5Hash(filePath, binData, item.Hash);
                            }
                        }
                        else
                        {
                            // Write new image
                            WriteBinaryFileWithMD5Hash(filePath, binData, item.Hash);
                        }
                    }
                }
                catch (System.Exception)
                {
                }
                finally
                {
                    AddImage(item);
                }
            }

            // Create run-time list from files in cache folder - note: same images could have transcended...
            string[] cachedFiles = Directory.GetFiles(ImageCacheFolder, "*.png");
            // Cached images not known by file name are added with the hash from their sidecar.
            for (int i = 0; i < cachedFiles.Length; ++i)
            {
                string filePath = cachedFiles[i];
                string fileName = new FileInfo(filePath).Name;
                if (null == GetImageFromID(fileName))
                {
                    string hash = ReadMD5HashFile(filePath);
                    ImageListItem item = ImageListItem.Factory(fileName, hash);
                    imageList.Add(item);
                    AddImage(item);
                }
            }
        }
        /// <summary>
        /// Fetches the server group list and upserts each group; a WebException propagates to the
        /// caller's handler.
        /// </summary>
        private void CreateRuntimeGroupList(QUARALORNetworkLink link)
        {
            object[] msg = { "void MapApplication::CreateRuntimeGroupList" +
                    "(QUARALORNetworkLink^ link=\"", link, "\")" };

            List<GroupListItem> groupList = link.QueryGroupList(m_sessionMgr);
            foreach (GroupListItem item in groupList)
                AddGroup(item);
        }

        /// <summary>
        /// Fetches the server device list and upserts each device through AddDevice, which also
        /// registers new guids.
        /// </summary>
        private void CreateRuntimeDeviceList(QUARALORNetworkLink link)
        {
            object[] msg = { "void MapApplication::CreateRuntimeDeviceList" +
                    "(QUARALORNetworkLink^ link=\"", link, "\")" };

            List<DeviceListItem> deviceList = link.QueryDeviceList(m_sessionMgr);
            foreach (DeviceListItem item in deviceList)
                AddDevice(item);
        }

        /// <summary>
        /// Fetches the server monitor list and upserts each monitor; called from Startup only.
        /// </summary>
        private void CreateRuntimeMonitorList(QUARALORNetworkLink link)
        {
            object[] msg = { "void MapApplication::CreateRuntimeMonitorList" +
                    "(QUARALORNetworkLink^ link=\"", link, "\")" };

            List<MonitorListItem> monitorList = link.QueryMonitorList(m_sessionMgr);
            foreach (MonitorListItem item in monitorList)
                AddMonitor(item);
        }

        /// <summary>
        /// Joins folder and file name with a backslash and rejects names that resolve outside the
        /// folder or to the folder itself. Trace with folder "cache\icons": "pump.png" passes;
        /// "..\settings.xml" resolves into the parent folder and throws; "" resolves to the folder
        /// path itself, equal in length to the base, and throws. The unresolved joined path is what
        /// is returned.
        /// </summary>
        private static string GetCacheFilePath(string cacheFolder, string fileName)
        {
            string filePath = cacheFolder + @"\" + fileName;
            string baseFull = Path.GetFullPath(cacheFolder + @"\");
            string fileFull = Path.GetFullPath(filePath);
            if (!fileFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase) || fileFull.Length == baseFull.Length)
                throw new System.Exception("Invalid file name for cache folder: " + fileName);
            return filePath;
        }

        /// <summary>
        /// Writes the data file, then the ".md5" sidecar holding the hash as UTF-16 text, each
        /// truncating an existing file. Any exception is swallowed; when the data write fails the
        /// sidecar is not touched, and a later ReadMD5HashFile comparison is the only way the
        /// outcome shows.
        /// </summary>
        private void WriteBinaryFileWithMD5Hash(string filePath, byte[] data, string hash)
        {
            object[] msg = { "void MapApplication::WriteBinaryFileWithMD5Hash" +
                    "(System::String^ filePath=\"", filePath, "\", array<unsigned char>^ data=\"", data, "\", System::String^ hash=\"", hash, "\")" };

            FileStream imageFile = null;
            StreamWriter textFile = null;
            try
            {
                // Create file paths, write info files and data...
                string hashFilePath = filePath + @".md5";

                imageFile = new FileStream(filePath, FileMode.Create);
                imageFile.Write(data, 0, data.Length);
                imageFile.Close();
                imageFile = null;

                // Encoding.Unicode must match the reader in ReadMD5HashFile; changing one without
                // the other makes stored hashes compare unequal and forces every picture to be
                // rewritten.
                textFile = new StreamWriter(new FileStream(hashFilePath, FileMode.Create), Encoding.Unicode);
                textFile.Write(hash);
                textFile.Close();
                textFile = null;
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // A failed write still releases the file it had open.
                if (imageFile != null)
                    imageFile.Close();
                if (textFile != null)
                    textFile.Close();
            }
        }
        /// <summary>
        /// Returns the whole sidecar text untrimmed, or string.Empty when the sidecar is missing or
        /// cannot be read; errors are not rethrown to the caller.
        /// </summary>
        private string ReadMD5HashFile(string filePath)
        {
            object[] msg = { "System::String^ MapApplication::ReadMD5HashFile" +
                    "(System::String^ filePath=\"", filePath, "\")" };

            StreamReader textFile = null;
            string hashFilePath = null;
            string hash = null;
            System.Exception exc = null;
            try
            {
                hashFilePath = filePath + @".md5";
                if (File.Exists(hashFilePath))
                {
                    // Decoded as UTF-16 to match WriteBinaryFileWithMD5Hash.
                    textFile = new StreamReader(new FileStream(hashFilePath, FileMode.Open), Encoding.Unicode);
                    hash = textFile.ReadToEnd();
                    textFile.Close();
                    textFile = null;

                    return hash;
                }
            }
            catch (System.Exception inner)
            {
                exc = inner;
            }
            finally
            {
                // A failed read still releases the sidecar.
                if (textFile != null)
                    textFile.Close();
            }
            return string.Empty;
        }

        private XmlNodeTreeNodePair.MultiSelectionType XmlTagToMultiSelectionType(string xmlTag)
        {
            object[] msg = { "XmlNodeTreeNodePair::MultiSelectionType MapApplication::XmlTagToMultiSelectionType" +
                    "(System::String^ xmlTag=\"", xmlTag, "\")" };

            // "inmobject" maps to Devices, "inmnetwork" to Groups, and every other tag, null
            // included, falls back to SingleEntity.
            XmlNodeTreeNodePair.MultiSelectionType type = XmlNodeTreeNodePair.MultiSelectionType.MultiSelectionType_SingleEntity;
            if (@"inmobject" == xmlTag)
                type = XmlNodeTreeNodePair.MultiSelectionType.MultiSelectionType_Devices;
            else if (@"inmnetwork" == xmlTag)
                type = XmlNodeTreeNodePair.MultiSelectionType.MultiSelectionType_Groups;
            return type;
        }

        // Prompts the user and tries to re-initialize a valid session id before allowing him/her to try again....
        private void FailedConnectionHandler(System.Net.WebException webexc, string statusMessage)
        {
            // Called after a WebException: logs in again with the stored credential and host, then
            // tells the user by message box and status message whether that worked. The failed
            // command is not repeated, and m_credential and m_hostInfo must have been set by a
            // login in Startup.
            object[] msg = { "void MapApplication::FailedConnectionHandler" +
                    "(System::Net::WebException^ webexc=\"", webexc, "\", System::String^ statusMessage=\"", statusMessage, "\")" };

            try
            {
                NetworkHostInfo hostInfo = m_hostInfo;

                // Any exception from this login, not only WebException, is caught below and
                // reported with its message.
                m_sessionMgr.Login(m_credential.UserName, m_credential.Password, hostInfo.HostName, hostInfo.PortNo, hostInfo.useSSL);
                System.Windows.Forms.MessageBox.Show("The command you initiated failed to execute.\nThe reason was \"" + webexc.Message + "\", so the system initiated a new successful logon to QUARALOR.\nPlease try again.", "QUARALOR Dashboard Map Editor");
                AddStatusMessage(@"Successfully re-logged on to QUARALOR. Previous status: " + statusMessage + @" " + webexc.Message + @" Please try again.");
            }
            catch (System.Exception exc)
            {
                System.Exception loginExc = exc;

                System.Windows.Forms.MessageBox.Show("The command you initiated failed to execute.\nThe reason was \"" + webexc.Message + "\", so the system initiated a new unsuccessful logon to QUARALOR.\nThe reason why the logon attempt failed was \"" + loginExc.Message + "\"\nPlease try to figure out the reason and/or try again later.", "QUARALOR Dashboard Map Editor");
                AddStatusMessage(@"Login failure: " + loginExc.Message);
            }
        }
    };
}
