using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace nsGARNOTIA
{
    /// <summary>
    /// Instances come only from the two static Factory methods, because the constructor is private
    /// and leaves the views, selection and DOM unset.
    /// </summary>
    public class MapDocument 
    {
        /// <summary>
        /// Window title text; Factory(XmlDocument) fills it from the map's name element and
        /// OpenDocumentHandler from the opened file name, so it can differ from Name, which always
        /// reads the DOM.
        /// </summary>
        private string m_title;
        /// <summary>
        /// Bitmap used to centre newly created devices and groups and to place a default line end;
        /// it stays null until NewDocumentHandler, OpenDocumentHandler or UpdateImage sets it, and
        /// CloseDocumentHandler clears it again.
        /// </summary>
        private Image m_image;
        /// <summary>
        /// The DOM every accessor reads; after Factory(XmlDocument) it is the validated copy, so
        /// later edits to the caller's XmlDocument do not reach this document.
        /// </summary>
        private XmlDocument m_xmlDocument;
        /// <summary>
        /// Set to true by the NodeChanged, NodeInserted and NodeRemoved handlers; cleared by
        /// PublishDocumentHandler, CloseDocumentHandler or the Modified setter.
        /// </summary>
        private bool m_modified;
        /// <summary>
        /// Views in registration order; the first entry is the default view returned by
        /// GetDefaultView.
        /// </summary>
        private List<MapView> m_views;
        /// <summary>
        /// Selected nodes in the order they were selected; entry 0 is the primary node returned by
        /// SelectedNode, and SetNodeSelected keeps the list free of duplicates.
        /// </summary>
        private List<XmlNode> m_selectedNodes;

        #region Instance constructor
        /// <summary>
        /// Every list and the DOM start out null, so a Factory method must fill m_views,
        /// m_selectedNodes and m_xmlDocument before any other member runs, since most members
        /// dereference them without a check.
        /// </summary>
        private MapDocument()
        {
            // Initialise member variables
            m_title = string.Empty;
            m_image = null;
            m_xmlDocument = null;
            m_modified = false;
            m_views = null;
            m_selectedNodes = null;
        }
        #endregion														//	Instance constructor

        #region Static Methods

        /// <summary>
        /// Builds a document from a loaded DOM: the title is taken from the input's first map/name
        /// element, the lists are created, the input is rebuilt by ParseAndValidateXmlDocument, and
        /// only then are the change handlers attached, so the rebuild itself leaves m_modified
        /// false.
        /// </summary>
        public static MapDocument Factory(XmlDocument xmlDoc)
        {
            // Create a new map document object
            MapDocument aDocument = new MapDocument();
			// titlebar is xmlDoc.map.name

            if(xmlDoc.HasChildNodes)
            {
                // the xml file may contain whitespace and comments in addition to the familiar <map> node
                XmlNode mapNode = xmlDoc["map"]; // this skips the whitespace and comments
                // An input with no map element leaves the title as the empty string set by the
                // constructor.
                if (mapNode != null)
                {
                    XmlNode nameNode = mapNode["name"];
                    if(nameNode != null)
                    {
                        // The title is read from the unvalidated input, as the text of name.
                        aDocument.m_title = nameNode.InnerText;
                    }
                }
            }
            aDocument.m_views = new List<MapView>();
            // The validated DOM is a new XmlDocument, so the input object is read but not kept;
            // nodes the validators do not recognise are dropped here.
            aDocument.m_xmlDocument = ParseAndValidateXmlDocument(xmlDoc);
            aDocument.m_selectedNodes = new List<XmlNode>();
            List<XmlNode> aList = aDocument.DeviceNodes;

            // flag the document as modified whenever a node in the DOM is changed, inserted or removed
            aDocument.m_xmlDocument.NodeChanged += new XmlNodeChangedEventHandler(aDocument.MapDocument_NodeChangedHandler);
            // The handlers are attached only after the DOM is complete, so building it does not
            // mark the document modified; the three "-ing" handlers are empty and only the
            // Changed, Inserted and Removed events set the flag.
            aDocument.m_xmlDocument.NodeChanging += new XmlNodeChangedEventHandler(aDocument.MapDocument_NodeChangingHandler);
            aDocument.m_xmlDocument.NodeInserted += new XmlNodeChangedEventHandler(aDocument.MapDocument_NodeInsertedHandler);
            aDocument.m_xmlDocument.NodeInserting += new XmlNodeChangedEventHandler(aDocument.MapDocument_NodeInsertingHandler);
            aDocument.m_xmlDocument.NodeRemoved += new XmlNodeChangedEventHandler(aDocument.MapDocument_NodeRemovedHandler);
            aDocument.m_xmlDocument.NodeRemoving += new XmlNodeChangedEventHandler(aDocument.MapDocument_NodeRemovingHandler);
            return aDocument;
        }
        #endregion												//	Static Methods

		#region Public Factory Methods
        /// <summary>
        /// Builds a new default map: a map element with name, statusmode and labelbackgrounds, a
        /// canvas sized from the application's default canvas size with a background colour and
        /// image, then a generic base layer and a graphic layer, each with an empty mapentities
        /// container that the Create methods append into.
        /// </summary>
        public static MapDocument Factory()
        {
            MapDocument aDocument = new MapDocument();
            aDocument.m_views = new List<MapView>(); // collection of MapView objects associates with this document
            aDocument.m_xmlDocument = new XmlDocument(); // actual xml document managed by this document
            aDocument.m_selectedNodes = new List<XmlNode>();

            /*=======begin creating xml doc=======*/

            // the document begins with a map node
            XmlNode mapXml = aDocument.m_xmlDocument.CreateElement("map");
            // This becomes the document element, so every later node is appended under mapXml
            // rather than at document level.
            aDocument.m_xmlDocument.AppendChild(mapXml);

            // the map node contains a name element
            XmlNode mapNameXml = aDocument.m_xmlDocument.CreateElement("name");
            // InnerXml parses its value as markup; the fixed text here has none, so it becomes a
            // single text node that Name later returns.
            mapNameXml.InnerXml = "New map";
            mapXml.AppendChild(mapNameXml);

            // the map node contains a status element
            MapApplication thisApplication = Module1.FindApplication();
            XmlNode mapStatusXml = aDocument.m_xmlDocument.CreateElement("statusmode");
            // Status mode and label backgrounds are stored as integer text through
            // ConversionTools; MapStatusMode reads the status back with StrToInt.
            mapStatusXml.InnerXml = ConversionTools.IntToStr(XmlVal_Consts.DefaultStatusMode);
            mapXml.AppendChild(mapStatusXml);

            XmlNode mapLabelBackgroundsXml = aDocument.m_xmlDocument.CreateElement("labelbackgrounds");
            mapLabelBackgroundsXml.InnerXml = ConversionTools.IntToStr(XmlVal_Consts.DefaultLabelBackgrounds);
            mapXml.AppendChild(mapLabelBackgroundsXml);

            // the map node contains a canvas element
            XmlNode canvasXml = aDocument.m_xmlDocument.CreateElement("canvas");
            XmlAttribute widthAttribute = aDocument.m_xmlDocument.CreateAttribute("width");
            // Width and height are written as decimal text; CanvasSize reads them back through
            // Convert.ToUInt32.
            widthAttribute.Value = thisApplication.DefaultCanvasSize.Width.ToString();
            canvasXml.Attributes.Append(widthAttribute);
            XmlAttribute heightAttribute = aDocument.m_xmlDocument.CreateAttribute("height");
            heightAttribute.Value = thisApplication.DefaultCanvasSize.Height.ToString();
            canvasXml.Attributes.Append(heightAttribute);
            mapXml.AppendChild(canvasXml);

            //  the canvas element contains a background element
            XmlNode backgroundXml = aDocument.m_xmlDocument.CreateElement("background");
            canvasXml.AppendChild(backgroundXml);
            // the background element contains a color element
            XmlNode backgroundColorXml = aDocument.m_xmlDocument.CreateElement("color");
            // The colour is stored as the text of the color element, which BgColourNode returns.
            backgroundColorXml.InnerXml = "FFFFFF";
            backgroundXml.AppendChild(backgroundColorXml);
            // the background image element contains the name of the image
            ImageListItem imageItem = thisApplication != null ? thisApplication.GetDefaultImage() : null;
            string imageFilename = imageItem != null ? imageItem.FileName : string.Empty;
            XmlNode backgroundImageXml = aDocument.m_xmlDocument.CreateElement("image");
            backgroundImageXml.InnerXml = imageFilename;
            backgroundXml.AppendChild(backgroundImageXml);

            // the map node contains a layer element (BASE)
            XmlNode baseLayerXml = aDocument.m_xmlDocument.CreateElement("layer");
            // The base layer gets name, zindex and type "generic"; because it is appended before
            // the graphic layer, FindDefaultGenericLayer returns it for a new map.
            XmlAttribute baseLayerNameAttribute = aDocument.m_xmlDocument.CreateAttribute("name");
            baseLayerNameAttribute.Value = "Base layer";
            baseLayerXml.Attributes.Append(baseLayerNameAttribute);
            XmlAttribute baseLayerZIndexAttribute = aDocument.m_xmlDocument.CreateAttribute("zindex");
            // The Zindex indexer reads this value for any node that sits inside this layer.
            baseLayerZIndexAttribute.Value = XmlVal_Consts.DefaultBaseLayerZindex.ToString();
            baseLayerXml.Attributes.Append(baseLayerZIndexAttribute);
            XmlAttribute baseLayerTypeAttribute = aDocument.m_xmlDocument.CreateAttribute("type");
            baseLayerTypeAttribute.Value = "generic";
            baseLayerXml.Attributes.Append(baseLayerTypeAttribute);
            // GetEntitiesNode returns this container, and CreateNewDevice, CreateNewGroup,
            // CreateNewConnection and CreateNewLine append their nodes to it.
            XmlNode baseLayerEntitiesXml = aDocument.m_xmlDocument.CreateElement("mapentities");
            baseLayerXml.AppendChild(baseLayerEntitiesXml);
            mapXml.AppendChild(baseLayerXml);

            // the map node contains a layer element (GRAPHIC)
            XmlNode graphicLayerXml = aDocument.m_xmlDocument.CreateElement("layer");
            // The graphic layer is the one FindDefaultGraphicLayer matches, since its type is
            // "graphic".
            XmlAttribute graphicLayerNameAttribute = aDocument.m_xmlDocument.CreateAttribute("name");
            graphicLayerNameAttribute.Value = "Graphic layer";
            graphicLayerXml.Attributes.Append(graphicLayerNameAttribute);
            XmlAttribute graphicLayerZIndexAttribute = aDocument.m_xmlDocument.CreateAttribute("zindex");
            graphicLayerZIndexAttribute.Value = XmlVal_Consts.DefaultGraphicLayerZindex.ToString();
            graphicLayerXml.Attributes.Append(graphicLayerZIndexAttribute);
            XmlAttribute graphicLayerTypeAttribute = aDocument.m_xmlDocument.CreateAttribute("type");
            graphicLayerTypeAttribute.Value = "graphic";
            graphicLayerXml.Attributes.Append(graphicLayerTypeAttribute);
            
            XmlNode graphicLayerEntitiesXml = aDocument.m_xmlDocument.CreateElement("mapentities");
            graphicLayerXml.AppendChild(graphicLayerEntitiesXml);
            mapXml.AppendChild(graphicLayerXml);

            /*=======end creating xml doc=======*/

            aDocument.m_xmlDocument.NodeChanged += new XmlNodeChangedEventHandler(aDocument.MapDocument_NodeChangedHandler);
            // As in the other factory, the handlers are attached only after the skeleton is
            // complete, so a new document starts with m_modified false.
            aDocument.m_xmlDocument.NodeChanging += new XmlNodeChangedEventHandler(aDocument.MapDocument_NodeChangingHandler);
            aDocument.m_xmlDocument.NodeInserted += new XmlNodeChangedEventHandler(aDocument.MapDocument_NodeInsertedHandler);
            aDocument.m_xmlDocument.NodeInserting += new XmlNodeChangedEventHandler(aDocument.MapDocument_NodeInsertingHandler);
            aDocument.m_xmlDocument.NodeRemoved += new XmlNodeChangedEventHandler(aDocument.MapDocument_NodeRemovedHandler);
            aDocument.m_xmlDocument.NodeRemoving += new XmlNodeChangedEventHandler(aDocument.MapDocument_NodeRemovingHandler);
            return aDocument;
        }
        #endregion

		#region Methods that change the View
        /*
        * methods that change the view
        */

		/// <summary>
        /// The default map view is the first in the list of views associated with the map document
        /// </summary>
		public MapView GetDefaultView()
		{
            // The loop body returns on its first pass, so this yields the first registered view,
            // or null when no view has been added.
            for (IEnumerator<MapView> viewEnumerator = m_views.GetEnumerator(); viewEnumerator.MoveNext(); )
            {
                return viewEnumerator.Current;
            }
            return null;
		}
        /// <summary>
        /// Brings a view's tab to the front, but only for a view registered with this document; the
        /// hard casts throw InvalidCastException if the view's parent or grandparent is not a
        /// MapTabPage and MapTabControl.
        /// </summary>
        public void DisplayView(MapView view)
        {
            if (m_views.Contains(view))
            {
                // verify our view is a legitimate part of this document
                MapTabPage tabPage = (MapTabPage)view.Parent;
                if (tabPage != null)
                {
                    MapTabControl tabControl = (MapTabControl)tabPage.Parent;
                    if (tabControl != null)
                    {
                        tabControl.SelectedTab = tabPage;
                    }
                }
            }
        }
        /// <summary>
        /// With no registered views GetDefaultView returns null, Contains(null) is false, and
        /// nothing is shown.
        /// </summary>
        public void DisplayView()
        {
            DisplayView(GetDefaultView());
        }
		/// <summary>
		/// Accessor method for a new view (called from the main frame) that adds itself to the list of views
		/// that this document manages
        /// Note that this one takes on trust that the new view object and the new tab where it must go have both been created
        /// </summary>
		public void AddView(MapView view)
		{
			// No duplicate check is made, so a view added twice sits in the list twice and
			// receives every update twice.
			m_views.Add(view);
        }

        /// <summary>
        /// Moves an entity to _pt by writing x and y attributes on its position element, creating
        /// any missing startpoint, endpoint, position, x or y nodes on the way; only detached nodes
        /// and direct children of mapentities are changed.
        /// </summary>
        public void SetEntityPosition(XmlNode _node, Point _pt)
        {
            if (_node != null)
            {
                // A node deeper in the tree, such as a position element itself, is ignored rather
                // than moved.
                if (_node.ParentNode == null || _node.ParentNode.Name == "mapentities")
                {
                    // Point.Empty is (0,0), so this method cannot place an entity at the origin;
                    // such a call changes nothing.
                    if (_pt != Point.Empty)
                    {
                        // A line primitive has two ends: the start is set to _pt and the end to
                        // _pt offset by 32 in each axis.
                        if (_node.Name == "lineprimitive")
                        {
                            string[] tags = { "startpoint", "endpoint" };
                            for (int i = 0; i < tags.Length; ++i)
                            {
                                // Index 0 handles the startpoint element and index 1 the endpoint
                                // element.
                                XmlNode linePointNode = _node[tags[i]];
                                if (null == linePointNode)
                                {
                                    // Missing structure is created rather than skipped, so after
                                    // the call both ends always carry x and y attributes.
                                    linePointNode = m_xmlDocument.CreateElement(tags[i]);
                                    _node.AppendChild(linePointNode);
                                }
                                XmlNode positionNode = linePointNode["position"];
                                if (null == positionNode)
                                {
                                    positionNode = m_xmlDocument.CreateElement("position");
                                    linePointNode.AppendChild(positionNode);
                                }
                                XmlAttribute xAttribute = positionNode.Attributes["x"];
                                XmlAttribute yAttribute = positionNode.Attributes["y"];
                                if (null == xAttribute)
                                {
                                    xAttribute = m_xmlDocument.CreateAttribute("x");
                                    positionNode.Attributes.Append(xAttribute);
                                }
                                if (null == yAttribute)
                                {
                                    yAttribute = m_xmlDocument.CreateAttribute("y");
                                    positionNode.Attributes.Append(yAttribute);
                                }
// Worked example: _pt = (100,50) gives a start at (100,50) and an end at (132,82); an end that was
// linked by id also keeps its id attribute alongside the new x and y.
Size lineSize = new Size(32, 32);
Point endpointPosition = _pt;
if(0 < i) // used to detect if we are evaluating the first or second endpoint
{
    endpointPosition += lineSize;
}
                                xAttribute.Value = endpointPosition.X.ToString();
                                yAttribute.Value = endpointPosition.Y.ToString();
                             }
                        }
                        else
                        {
                            // Devices, groups and any other entity have a single position element,
                            // which receives _pt unchanged.
                            XmlNode positionNode = _node["position"];
                            if (null == positionNode)
                            {
                                positionNode = m_xmlDocument.CreateElement("position");
                                _node.AppendChild(positionNode);
                            }
                            XmlAttribute xAttribute = positionNode.Attributes["x"];
                            XmlAttribute yAttribute = positionNode.Attributes["y"];
                            if (null == xAttribute)
                            {
                                xAttribute = m_xmlDocument.CreateAttribute("x");
                                positionNode.Attributes.Append(xAttribute);
                            }
                            if (null == yAttribute)
                            {
                                yAttribute = m_xmlDocument.CreateAttribute("y");
                                positionNode.Attributes.Append(yAttribute);
                            }
                            xAttribute.Value = _pt.X.ToString();
                            yAttribute.Value = _pt.Y.ToString();
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Accessor method for removing a view from the list of active views
		/// </summary>
		public void RemoveView(MapView view)
		{
			// Removes only the first occurrence of the view from the list; its tab page is left as
			// it is.
			m_views.Remove(view);
		}
		/// <summary>
		/// Accessor method for removing all views from the list of active view
		/// </summary>
		public void RemoveAllViews()
		{
			// For each registered view, detaches its tab page from the tab control, first moving
			// the selection so that the control never keeps a removed page selected; the casts
			// assume every view sits on a tab page inside a MapTabControl.
			for(IEnumerator<MapView> viewEnumerator = m_views.GetEnumerator(); viewEnumerator.MoveNext(); )
			{
				MapView theView = viewEnumerator.Current;
                TabPage tabPage = (TabPage)theView.Parent;
                MapTabControl tabControl = (MapTabControl)tabPage.Parent;
                // With only one page left there is nothing else to select, so the page is removed
                // directly.
                if (tabControl.Controls.Count > 1)
                {
                    // change the selected tab before we delete the current one
                    int newIndex = tabControl.SelectedIndex;
                    // select the next tab if it exists, and, if not, then selecte the previous one
                    if (newIndex < tabControl.Controls.Count - 1)
                    {
                        ++newIndex;
                    }
                    else
                    {
                        --newIndex;
                    }
                    // Example with three pages: if page 0 is selected, page 1 is selected next; if
                    // the last page, index 2, is selected, page 1 is selected instead.
                    tabControl.SelectedIndex = newIndex;
                }
                tabControl.Controls.Remove(tabPage);
			}
		}

		/// <summary>
		/// On a change to the document, call all the views associated with the document
		/// The assumption is that the views will figure out whether or not the document
		/// change affects them or not.
		/// Note that this will result in the window flickering a bit
		/// </summary>
        public void UpdateAllViews(MapPropertyView sender)
        {
            // call all the views affected by this document change
            // also call the main frame to update the tree view of the document
            UpdateAllViewsHelper(sender);
        }
        /// <summary>
        /// Each typed overload hands its sender to UpdateAllViewsHelper as a Control; the helper
        /// casts it with "as" to each handler's own type, so only the handler of the sender's kind
        /// receives it and the others get null.
        /// </summary>
        public void UpdateAllViews(MapTreeView sender)
        {
            // call all the views affected by this document change
            // also call the main frame to update the tree view of the document
            UpdateAllViewsHelper(sender);
        }
        public void UpdateAllViews(MapView sender)
        {
            // call all the views affected by this document change
            // also call the main frame to update the tree view of the document
            UpdateAllViewsHelper(sender);
        }
        /// <summary>
        /// Without a sender every handler receives null.
        /// </summary>
        public void UpdateAllViews()
        {
            // call all the views affected by this document change
            // also call the main frame to update the tree view of the document
            UpdateAllViewsHelper(null);
        }

		/// <summary>
		/// The map document object will need this method at some stage when it's the focus of the editing window
		/// and the image file on disk has changed due to the operation of the imagery editor tool
		/// </summary>
		public void UpdateImage()
		{
            // Reloads the bitmap from the application's image cache folder joined with FileName,
            // the text of the background image element; the Bitmap constructor throws if that file
            // cannot be opened.
            MapApplication thisApplication = Module1.FindApplication();
            string imagePathname = thisApplication.ImageCacheFolder + "\\" + FileName;
			m_image = new Bitmap(imagePathname);
        }

		/// <summary>
		/// Accessor methods
		/// </summary>
        public string Title
        {
            // Setting the title changes only this field; the DOM's name element is left as it is.
            get { return m_title; }
            set { m_title = value; }
        }
        public Image Image
        {
            get { return m_image; }
        }
        public XmlDocument XmlDocument
        {
            get { return m_xmlDocument; }
        }

        /// <summary>
        /// Returns the first child element named "map", or null for an empty document;
        /// FindEntityByID and CreateNewLayer use it without a null check, so they need a map
        /// element to exist.
        /// </summary>
        public XmlNode RootNode
        {
            get
            {
                if (m_xmlDocument.HasChildNodes)
                {
                    return m_xmlDocument["map"];
                }
                return null;
            }
        }
        /// <summary>
        /// These accessors each walk a fixed path from the map element, taking the first child
        /// element of each name, and return null as soon as one step is missing.
        /// </summary>
        public XmlNode NameNode
        {
            get
            {
                XmlNode root = RootNode;
                if (root != null)
                {
                    return root["name"];
                }
                return null;
            }
        }

        public XmlNode StatusModeNode
        {
            get
            {
                XmlNode root = RootNode;
                if (root != null)
                {
                    return root["statusmode"];
                }
                return null;
            }
        }

        /// <summary>
        /// The colour element is reached through map, canvas and background, so it is null if any
        /// of those is missing.
        /// </summary>
        public XmlNode BgColourNode
        {
            get
            {
                XmlNode bg = BackgroundNode;
                if (bg != null)
                {
                    return bg["color"];
                }
                return null;
            }
        }
        /// <returns>Returns the background node.</returns>
        public XmlNode BackgroundNode
        {
            get
            {
                XmlNode root = RootNode;
                if (root != null)
                {
                    XmlNode canvas = root["canvas"];
                    if (canvas != null)
                    {
                        return canvas["background"];
                    }
                }
						
                return null;
            }
        }
        /// <summary>
        /// Follows map, canvas, background and image; FileName reads this element's InnerXml.
        /// </summary>
        public XmlNode ImageNode
        {
            get
            {
                XmlNode root = RootNode;
                if (root != null)
                {
                    XmlNode canvas = root["canvas"];
                    if (canvas != null)
                    {
                        XmlNode background = canvas["background"];
                        if (background != null)
                        {
                            return background["image"];
                        }
                    }
                }
						
                return null;
            }
        }
        public XmlNode CanvasNode
        {
            get
            {
                XmlNode root = RootNode;
                if (root != null)
                {
                    return root["canvas"];
                }
						
                return null;
            }
        }
        /// <summary>
        /// Reads the canvas width and height attributes; if the canvas or either attribute is
        /// missing the result is Size.Empty.
        /// </summary>
        public Size CanvasSize
        {
            get
            {
                XmlNode canvasNode = CanvasNode;
                if(canvasNode != null)
                {
                    XmlAttribute widthAttribute = canvasNode.Attributes["width"];
                    XmlAttribute heightAttribute = canvasNode.Attributes["height"];
                    if(widthAttribute != null && heightAttribute != null)
                    {
                        // Convert.ToUInt32 throws on negative or non-numeric text, and a value
                        // above int.MaxValue wraps to a negative number in the int cast; "640" and
                        // "480" give a size of 640 by 480.
                        return new Size((int) Convert.ToUInt32(widthAttribute.Value), (int) Convert.ToUInt32(heightAttribute.Value));
                    }
                }
                return Size.Empty; 
            }
        }
        /// <summary>
        /// Walks up from the node itself through its parents; for a position element under an
        /// inmobject under mapentities under a layer, it returns that layer, and it returns null
        /// for a node outside any layer.
        /// </summary>
        public XmlNode GetLayerNode(XmlNode subNode)
        {
            XmlNode aNode = subNode;
            // search the ancestors of the given node until we find a layer or until the root node
            while (aNode != null)
            {
                if (aNode.Name == "layer")
                {
                    return aNode;
                }
                aNode = aNode.ParentNode;
            }
            return null;
        }
        /// <summary>
        /// Returns the layer's first mapentities child; a validated layer can lack one, and every
        /// Create method appends to this result without a check.
        /// </summary>
        public XmlNode GetEntitiesNode(XmlNode layerNode)
        {
            if (layerNode != null)
            {
                return layerNode["mapentities"];
            }
            return null;
        }
		/// <summary>
		/// The map's id attribute as an integer; XmlVal_Consts.InvalidID stands for a missing or
		/// unparsable id, which PublishDocumentHandler treats as a map not yet created remotely.
		/// </summary>
		public int ID
		{
			get
			{
				XmlNode root = RootNode;
				if (root != null)
				{
					XmlAttribute idAttribute = root.Attributes["id"];
					if(idAttribute != null)
					{
                        int id = 0;
                        // Any text that int.TryParse rejects falls through to InvalidID instead of
                        // throwing.
                        if (int.TryParse(idAttribute.Value, out id))
                        {
                            return id;
                        }
                    }
				}
                return XmlVal_Consts.InvalidID;
			}
			set
			{
				// The setter creates the attribute on first use and does nothing if the document
				// has no map element; these DOM edits fire the change events, which set
				// m_modified.
				XmlNode root = RootNode;
				if (root != null)
                {
                    XmlAttribute idAttribute = root.Attributes["id"];
                    if (null == idAttribute)
                    {
                        idAttribute = m_xmlDocument.CreateAttribute("id");
                        root.Attributes.Append(idAttribute);
                    }
                    idAttribute.Value = value.ToString();
                }
			}
		}
        /// <summary>
        /// Reads the name element's InnerText, or returns the empty string when there is none;
        /// Title can differ because it may come from the file name.
        /// </summary>
        public string Name
        {
            get 
            { 
                XmlNode nameNode = NameNode;
                if (nameNode != null)
                {
                    // the document title is not necessarily the same as the document name
                    return nameNode.InnerText;
                }
                return "";
            }
        }
		/// <summary>
		/// InnerXml returns the escaped markup form, so a file name containing an ampersand comes
		/// back as "&amp;amp;" rather than "&amp;".
		/// </summary>
		public string FileName
		{
			get
			{
                XmlNode imageNode = ImageNode;
                if (imageNode != null)
                {
                    return imageNode.InnerXml;
                }
                return "";
			}
		}
        /// <summary>
        /// The statusmode text is converted by StrToInt; the default status mode is returned only
        /// when the element is absent.
        /// </summary>
        public int MapStatusMode
        {
            get
            {
                XmlNode mapStatusXml = StatusModeNode;
                if (mapStatusXml != null)
                {
                    return ConversionTools.StrToInt(mapStatusXml.InnerXml);
                }
                return XmlVal_Consts.DefaultStatusMode;
            }
        }
        /// <summary>
        /// Should be zero to start with since we have not modified the document.
        /// </summary>
        public bool Modified
        {
            // Only PublishDocumentHandler, CloseDocumentHandler and this setter reset the flag;
            // any DOM change sets it again.
            get { return m_modified; }
            set { m_modified = value; }
        }
        /// <summary>
        /// The list of views associated with the map.
        /// </summary>
        public List<MapView> Views
        {
            get { return m_views; }
        }
        /// <summary>
        /// Returns the primary selected node - if there is one.
        /// </summary>
        public XmlNode SelectedNode
        {
            // Assigning a node makes it the only selected node; assigning null clears the whole
            // selection.
            set 
            {
                m_selectedNodes.Clear();
                if (value != null)
                {
                    m_selectedNodes.Add(value);
                }
            }
            // The primary node is the first one selected, which appends in SetNodeSelected do not
            // change.
            get
            {
                if(m_selectedNodes.Count > 0)
                {
                    return m_selectedNodes[0];
                }
                return null;
            }
        }
        /// <summary>
        /// XmlNode does not overload ==, so this is a reference comparison: an equal-looking node
        /// from another document never counts as selected.
        /// </summary>
        public bool IsNodeSelected(XmlNode node)
        {
            if (node != null)
            {
                for (IEnumerator<XmlNode> nodeEnumerator = m_selectedNodes.GetEnumerator(); nodeEnumerator.MoveNext(); )
                {
                    if (nodeEnumerator.Current == node)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the live list, so a caller that adds to it directly bypasses the duplicate check
        /// in SetNodeSelected.
        /// </summary>
        public List<XmlNode> SelectedNodes
        {
            get 
            { 
                return m_selectedNodes; 
            }
        }
        /// <summary>
        /// Selecting appends at the end, so the primary node changes only when the selection was
        /// empty; deselecting removes the node if present, and a null node is ignored either way.
        /// </summary>
        public void SetNodeSelected(XmlNode node, bool select)
        {
            if(node != null)
            {
                if(select)
                {
                    if(!IsNodeSelected(node))
                    {
                        m_selectedNodes.Add(node);
                    }
                }
                else
                {
                    m_selectedNodes.Remove(node);
                }
            }
        }
        /// <summary>
        /// Retrieves selected entities from a list, can be filtered by tag.
        /// </summary>
        public List<XmlNode> GetSelectedEntityNodes(string[] tags)
        {
            // Builds a new list in selection order; a null tags array keeps only inmobject and
            // inmnetwork nodes, while each tag in the array is tested separately.
            List<XmlNode> returnList = new List<XmlNode>();
            for (IEnumerator<XmlNode> nodeEnumerator = m_selectedNodes.GetEnumerator(); nodeEnumerator.MoveNext(); )
            {
                XmlNode theNode = nodeEnumerator.Current;
                if (tags == null)
                {
                    if (IsEntityNode(theNode))
                    {
                        returnList.Add(theNode);
                    }
                }
                else
                {
                    for (int i = 0; i < tags.Length; ++i)
                    {
                        string tag = tags[i];
                        // A null or empty tag stands for "any entity node"; since every tag is
                        // tested, a node matching two tags is added twice, so tags {"",
                        // "inmobject"} list a selected inmobject two times.
                        if ((string.IsNullOrEmpty(tag) && IsEntityNode(theNode)) || theNode.Name == tag)
                        {
                            returnList.Add(theNode);
                        }
                    }
                }
            }
            return returnList;
        }
        public List<XmlNode> GetSelectedEntityNodes(string tag)
        {
            // A null tag becomes the array {null}, which the loop treats like an empty tag (entity
            // nodes only), not like a null array.
            string[] tags = { tag };
            return GetSelectedEntityNodes(tags);
        }
        public List<XmlNode> SelectedEntityNodes
        {
            get
            {
                // The empty tag keeps selected inmobject and inmnetwork nodes; selected lines,
                // connections and layers are left out.
                return GetSelectedEntityNodes(string.Empty);
            }
        }
        public List<XmlNode> SelectedDeviceNodes
        {
            get
            {
                // Only selected inmobject nodes are kept.
                return GetSelectedEntityNodes("inmobject");
            }
        }
        public List<XmlNode> SelectedGroupNodes
        {
            get
            {
                return GetSelectedEntityNodes("inmnetwork");
            }
        }
        
        /// <summary>
        /// Gives the zindex of the layer that contains the node, or 0 when there is no enclosing
        /// layer, no zindex attribute or no integer value; layers from CreateNewLayer carry no
        /// zindex, so their nodes report 0.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Zindex")]
		public int this[XmlNode xmlNode]
		{
            get
            {
                XmlNode layerNode = GetLayerNode(xmlNode);
                if (layerNode != null)
                {
                    XmlAttribute zindexAttribute = layerNode.Attributes["zindex"];
                    if (zindexAttribute != null)
                    {
                        int zIndexValue = 0;
                        if (int.TryParse(zindexAttribute.Value, out zIndexValue))
                        {
                            return zIndexValue;
                        }
                    }
                }
                return 0;
            }
		}
        /// <summary>
        /// A null tag collects every inmobject and inmnetwork node anywhere in the DOM, in document
        /// order.
        /// </summary>
        public List<XmlNode> EntityNodes
        {
            get
            {
                return GetEntityNodes(null);
            }
        }
        /// <summary>
        /// These tag lookups search the whole DOM, not only mapentities children, so any element
        /// with the matching name is returned.
        /// </summary>
        public List<XmlNode> DeviceNodes
        {
            get
            {
                return GetEntityNodes("inmobject");
            }
        }
        public List<XmlNode> ConnectionNodes
        {
            get
            {
                return GetEntityNodes("connection");
            }
        }
        public List<XmlNode> GroupNodes
        {
            get
            {
                return GetEntityNodes("inmnetwork");
            }
        }
        public List<XmlNode> LineNodes
        {
            get
            {
                return GetEntityNodes("lineprimitive");
            }
        }
		#endregion												//	Accessor Methods

		#region Methods that produce a vanilla version of the document
		/*
		* methods that produce a vanilla version of the document
		*/
		/// <summary>
		/// Returns a string that represents the map document as xml
		/// </summary>
		public string ToXML()
		{
            return m_xmlDocument.OuterXml;
        }
        #endregion												//	Mehtods that produce a vanilla version of the document

        #region Document Factory Methods
        /// <summary>
        /// Appends a new layer after the existing ones with a name, a type and an empty
        /// mapentities, then adds a matching tree node under the tree node bound to the map
        /// element; the layer gets no zindex and its type is stored as given.
        /// </summary>
        public XmlNode CreateNewLayer(string _layerName, string _layerType)
        {
            MapApplication thisApplication = Module1.FindApplication();

            // create the XmlNode for the new layer
            XmlNode newLayerXmlNode = m_xmlDocument.CreateElement("layer");
            // Append returns the attribute it appended, which lets its value be set in the same
            // statement.
            newLayerXmlNode.Attributes.Append(m_xmlDocument.CreateAttribute("name")).Value = _layerName;
            newLayerXmlNode.Attributes.Append(m_xmlDocument.CreateAttribute("type")).Value = _layerType;
            XmlNode newLayerEntitiesXml = m_xmlDocument.CreateElement("mapentities");
            newLayerXmlNode.AppendChild(newLayerEntitiesXml);
            RootNode.AppendChild(newLayerXmlNode);

            // create the TreeNode for the new layer
            TreeNode documentTreeNode = thisApplication.LookupTreeNodeByXmlNode(RootNode);
            TreeNode newTreeNode = new TreeNode(_layerName);
            newTreeNode.Name = "layer";
            // The XML node, the tree node and a property tag for the layer are bound together so
            // later lookups by XML node find this tree node; no view update is triggered here.
            thisApplication.BindXmlNodeWithTreeNode(newLayerXmlNode, newTreeNode, Module1.FindMainFrame().PropertyView.CreateMapLayerTag(newLayerXmlNode));
            documentTreeNode.Nodes.Add(newTreeNode);
            
            return newLayerXmlNode;
        }

		/// <summary>
		/// Adds an inmobject to the layer's mapentities with a free external device id as inmid and
		/// objectlink, a fresh internal id from the application, the default device icon and a
		/// position at the image centre, then refreshes all views.
		/// </summary>
		public XmlNode CreateNewDevice(XmlNode layerNode)
		{
            MapApplication thisApplication = Module1.FindApplication();

            // find the entities node of the layer in which the new device is embedded
            XmlNode entitiesNode = GetEntitiesNode(layerNode);
            // The first application device id not yet used in this document, or the application's
            // default device id when all are taken.
            int defaultDeviceID = GetDefaultDeviceID();

            IconListItem aDevice = thisApplication.GetDefaultDeviceIcon();
            // Without a default device icon the icon text is "0".
            string iconId = aDevice != null ? aDevice.ID : "0";

            XmlNode device = m_xmlDocument.CreateElement("inmobject");
            device.Attributes.Append(m_xmlDocument.CreateAttribute("inmid")).Value = defaultDeviceID.ToString();
			device.Attributes.Append(m_xmlDocument.CreateAttribute("id")).Value = thisApplication.GenerateID().ToString();
            XmlNode deviceIconXml = m_xmlDocument.CreateElement("icon");
			deviceIconXml.AppendChild(m_xmlDocument.CreateTextNode(iconId));

            Image image = m_image;
            // With an 800 by 600 image the new device sits at (400,300); with no image it sits at
            // (0,0).
            int centreX = image != null ? image.Width / 2 : 0;
            int centreY = image != null ? image.Height / 2 : 0;
            XmlNode positionXml = m_xmlDocument.CreateElement("position");
			positionXml.Attributes.Append(m_xmlDocument.CreateAttribute("x")).Value = centreX.ToString();
			positionXml.Attributes.Append(m_xmlDocument.CreateAttribute("y")).Value =  centreY.ToString();
            XmlNode deviceIdxml = m_xmlDocument.CreateElement("objectlink");
			// The objectlink carries the same external id as the inmid attribute.
			deviceIdxml.Attributes.Append(m_xmlDocument.CreateAttribute("id")).Value = defaultDeviceID.ToString();
			device.AppendChild(deviceIconXml);
			device.AppendChild(positionXml);
            device.AppendChild(deviceIdxml);
            // The layer must have a mapentities child, because a null container makes this call
            // throw; appending fires NodeInserted and so marks the document modified.
            entitiesNode.AppendChild(device);
            UpdateAllViews();

            return device;
		}

		/// <summary>
		/// Builds an inmnetwork in the same way as CreateNewDevice, using the group id list, the
		/// default group icon and a networklink instead of an objectlink.
		/// </summary>
		public XmlNode CreateNewGroup(XmlNode layerNode)
		{
            MapApplication thisApplication = Module1.FindApplication();

            // find the entities node of the layer in which the new group is embedded
            XmlNode entitiesNode = GetEntitiesNode(layerNode);
            int defaultGroupID = GetDefaultGroupID();

            IconListItem aGroup = thisApplication.GetDefaultGroupIcon();
            // Without a default group icon the icon text is "0".
            string iconId = aGroup != null ? aGroup.ID : "0";

            XmlNode group = m_xmlDocument.CreateElement("inmnetwork");
            group.Attributes.Append(m_xmlDocument.CreateAttribute("inmid")).Value = defaultGroupID.ToString();
			group.Attributes.Append(m_xmlDocument.CreateAttribute("id")).Value = thisApplication.GenerateID().ToString();
            XmlNode groupIconXml = m_xmlDocument.CreateElement("icon");
			groupIconXml.AppendChild(m_xmlDocument.CreateTextNode(iconId));

            Image image = m_image;
            int centreX = image != null ? image.Width / 2 : 0;
            int centreY = image != null ? image.Height / 2 : 0;
            XmlNode positionXml = m_xmlDocument.CreateElement("position");
			positionXml.Attributes.Append(m_xmlDocument.CreateAttribute("x")).Value = centreX.ToString();
			positionXml.Attributes.Append(m_xmlDocument.CreateAttribute("y")).Value =  centreY.ToString();
			// The networklink carries the same external id as the inmid attribute.
			XmlNode groupIdxml = m_xmlDocument.CreateElement("networklink");
			groupIdxml.Attributes.Append(m_xmlDocument.CreateAttribute("id")).Value = defaultGroupID.ToString();
			group.AppendChild(groupIconXml);
			group.AppendChild(positionXml);
            group.AppendChild(groupIdxml);
            entitiesNode.AppendChild(group);
            UpdateAllViews();

            return group;
		}

        /// <param name="layerNode">Can be null.</param>
        /// <param name="fromNode">Can be null.</param>
        /// <param name="toNode">Can be null.</param>
        public XmlNode CreateNewConnection(XmlNode layerNode, XmlNode fromNode, XmlNode toNode)
		{
            // Adds a connection whose two ends are position elements holding the internal id of
            // fromNode and toNode; each end always gets an id attribute, which is "0" when the
            // node is not an inmobject or inmnetwork or its id is missing or not an integer.
            MapApplication thisApplication = Module1.FindApplication();

            // find the entities node of the layer in which the newly created object is embedded
            XmlNode entitiesNode = GetEntitiesNode(layerNode);
            XmlNode connection = m_xmlDocument.CreateElement("connection");
            int connectionID = thisApplication.GenerateID();
            connection.Attributes.Append(m_xmlDocument.CreateAttribute("id")).Value = connectionID.ToString();
            XmlNode startPoint = m_xmlDocument.CreateElement("startpoint");
            XmlNode endPoint = m_xmlDocument.CreateElement("endpoint");
            XmlNode startPosition = m_xmlDocument.CreateElement("position");
			int endpointId = 0;
            // Only devices and groups can be connected; a line, a connection or null leaves the
            // end at 0.
            if (IsEntityNode(fromNode))
            {
                XmlAttribute aAttr = fromNode.Attributes["id"];
                if (aAttr != null)
                {
                    int aValue = 0;
                    if (int.TryParse(aAttr.Value, out aValue))
                    {
						endpointId = aValue;
                    }
                }
            }
			// DeleteSelectedNodes compares these end ids with a deleted entity's id to remove
			// connections attached to it.
			startPosition.Attributes.Append(m_xmlDocument.CreateAttribute("id")).Value = endpointId.ToString();
			// Reset so that the end side starts from 0 and never inherits the start entity's id.
			endpointId = 0;
            XmlNode stopPosition = m_xmlDocument.CreateElement("position");
            if (IsEntityNode(toNode))
            {
                XmlAttribute aAttr = toNode.Attributes["id"];
                if(aAttr != null)
                {
                    int aValue = 0;
                    if (int.TryParse(aAttr.Value, out aValue))
                    {
						endpointId = aValue;
                    }
                }
            }
			stopPosition.Attributes.Append(m_xmlDocument.CreateAttribute("id")).Value = endpointId.ToString();
            startPoint.AppendChild(startPosition);
            endPoint.AppendChild(stopPosition);
            connection.AppendChild(startPoint);
            connection.AppendChild(endPoint);
            entitiesNode.AppendChild(connection);
            UpdateAllViews();

            return connection;
        }
        /// <summary>
        /// Both ends are created with id "0".
        /// </summary>
        public XmlNode CreateNewConnection(XmlNode layerNode)
        {
            return CreateNewConnection(layerNode, null, null);
        }

        /// <summary>
        /// Adds a line primitive whose two ends are pinned at line.From and line.To as x/y
        /// positions, never linked by id, with a fixed colour text and a fresh internal id.
        /// </summary>
        public XmlNode CreateNewLine(XmlNode layerNode, Line line)
        {
            MapApplication thisApplication = Module1.FindApplication();

            // find the entities node of the layer in which the newly created object is embedded
            XmlNode entitiesNode = GetEntitiesNode(layerNode);
            XmlNode lineXml = m_xmlDocument.CreateElement("lineprimitive");
            int lineId = thisApplication.GenerateID();
            lineXml.Attributes.Append(m_xmlDocument.CreateAttribute("id")).Value = lineId.ToString();
			XmlNode colorXml = m_xmlDocument.CreateElement("color");
			// The colour is stored as plain text inside the color element.
			colorXml.AppendChild(m_xmlDocument.CreateTextNode("202020"));
            XmlNode startPointXml = m_xmlDocument.CreateElement("startpoint");
            XmlNode endPointXml = m_xmlDocument.CreateElement("endpoint");
            Point from = line.From;
            Point to = line.To;
            XmlNode startPointPositionXml = m_xmlDocument.CreateElement("position");
			// Coordinates are written as decimal text, the same form SetEntityPosition and
			// DeleteMapEntity write.
			startPointPositionXml.Attributes.Append(m_xmlDocument.CreateAttribute("x")).Value = from.X.ToString();
			startPointPositionXml.Attributes.Append(m_xmlDocument.CreateAttribute("y")).Value = from.Y.ToString();
            XmlNode endPointPositionXml = m_xmlDocument.CreateElement("position");
			endPointPositionXml.Attributes.Append(m_xmlDocument.CreateAttribute("x")).Value = to.X.ToString();
			endPointPositionXml.Attributes.Append(m_xmlDocument.CreateAttribute("y")).Value = to.Y.ToString();
            startPointXml.AppendChild(startPointPositionXml);
            endPointXml.AppendChild(endPointPositionXml);
            lineXml.AppendChild(colorXml);
            lineXml.AppendChild(startPointXml);
            lineXml.AppendChild(endPointXml);
            entitiesNode.AppendChild(lineXml);
            // Calling the helper with null refreshes every view, the same as UpdateAllViews().
            UpdateAllViewsHelper(null);
            return lineXml;
        }

        /// <summary>
        /// Create a line primitive node and add it to the 'entities node' of the given layer
        /// </summary>
        /// <param name="layerNode">the layer whose 'entities node' receives the line</param>
        /// <param name="fromID">'zero' means the primitive is unconnected to a device or group</param>
        /// <param name="toID">'zero' means the primitive is unconnected to a device or group</param>
        public XmlNode CreateNewLine(XmlNode layerNode, int fromID, int toID)
        {
            // An id of 0 normally finds nothing and leaves that end unlinked; even if some entity
            // has id "0", the called overload refuses a zero id and pins the end instead.
            XmlNode fromNode = FindEntityByInternalID(fromID);
            XmlNode toNode = FindEntityByInternalID(toID);

            // FindEntityByInternalID can return a line or connection with that id; the called
            // overload links an end only to an inmobject or inmnetwork.
            return CreateNewLine(layerNode, fromNode, toNode);
        }

        /// <summary>
        /// Create a line primitive node and add it to the 'entities node' of the given layer
        /// </summary>
        /// <param name="layerNode">the layer whose 'entities node' receives the line</param>
        /// <param name="fromNode">'null' means the primitive is unconnected to a device or group</param>
        /// <param name="toNode">'null' means the primitive is unconnected to a device or group</param>
        public XmlNode CreateNewLine(XmlNode layerNode, XmlNode fromNode, XmlNode toNode)
        {
            // Adds a line primitive whose ends are linked by id to fromNode and toNode when these
            // are devices or groups with a non-zero integer id; any end that is not linked is
            // pinned at a default x/y position.
            MapApplication thisApplication = Module1.FindApplication();

            // find the entities node of the layer in which the newly created object is embedded
            XmlNode entitiesNode = GetEntitiesNode(layerNode);
            XmlNode line = m_xmlDocument.CreateElement("lineprimitive");
            int lineId = thisApplication.GenerateID();
            line.Attributes.Append(m_xmlDocument.CreateAttribute("id")).Value = lineId.ToString();
            XmlNode colorXml = m_xmlDocument.CreateElement("color");
            colorXml.AppendChild(m_xmlDocument.CreateTextNode("202020"));
            XmlNode startPointXml = m_xmlDocument.CreateElement("startpoint");
            XmlNode endPointXml = m_xmlDocument.CreateElement("endpoint");
            // An unlinked start is pinned at the origin.
            Point defaultStartPoint = new Point(0, 0);
            Image anImage = m_image;
            int defaultY = anImage != null ? anImage.Height / 2 : 32;
            anImage = m_image;
            // An unlinked end goes to the centre of the image, for example (400,300) for an 800 by
            // 600 image, or to (32,32) when there is no image.
            int defaultX = anImage != null ? anImage.Width / 2 : 32; 
            Point defaultEndPoint = new Point(defaultX, defaultY);
            XmlNode startPositionXml = m_xmlDocument.CreateElement("position");
            bool startLinked = false;
            if (IsEntityNode(fromNode))
            {
                XmlAttribute aAttr = fromNode.Attributes["id"];
                if (aAttr != null)
                {
                    int aValue = 0;
                    // A zero id is refused, so an entity with id "0" is never linked; the end
                    // keeps either id or x/y, never both.
                    if (int.TryParse(aAttr.Value, out aValue) && 0 != aValue)
                    {
                        startPositionXml.Attributes.Append(m_xmlDocument.CreateAttribute("id")).Value = aValue.ToString();
                        startLinked = true;
                    }
                }
            }
            // Without a link the position gets x and y instead, so FindEntitiesByLine returns null
            // for this end.
            if (!startLinked)
            {
                startPositionXml.Attributes.Append(m_xmlDocument.CreateAttribute("x")).Value = defaultStartPoint.X.ToString();
                startPositionXml.Attributes.Append(m_xmlDocument.CreateAttribute("y")).Value = defaultStartPoint.Y.ToString();
            }
			XmlNode endPositionXml = m_xmlDocument.CreateElement("position");
            bool endLinked = false;
            if (IsEntityNode(toNode))
            {
                XmlAttribute aAttr = toNode.Attributes["id"];
                if (aAttr != null)
                {
                    int aValue = 0;
                    if (int.TryParse(aAttr.Value, out aValue) && 0 != aValue)
                    {
                        endPositionXml.Attributes.Append(m_xmlDocument.CreateAttribute("id")).Value = aValue.ToString();
                        endLinked = true;
                    }
                }
            }
            // Same rule for the end: a valid link gives an id, otherwise the default end point is
            // written.
            if (!endLinked)
            {
                endPositionXml.Attributes.Append(m_xmlDocument.CreateAttribute("x")).Value = defaultEndPoint.X.ToString();
				endPositionXml.Attributes.Append(m_xmlDocument.CreateAttribute("y")).Value = defaultEndPoint.Y.ToString();
            }
            startPointXml.AppendChild(startPositionXml);
			endPointXml.AppendChild(endPositionXml);
            line.AppendChild(colorXml);
            line.AppendChild(startPointXml);
            line.AppendChild(endPointXml);
            entitiesNode.AppendChild(line);
            UpdateAllViews();
            return line;
        }

        /// <summary>
        /// Both ends are pinned: the start at (0,0) and the end at the image centre or (32,32).
        /// </summary>
        public XmlNode CreateNewLine(XmlNode layerNode)
        {
            return CreateNewLine(layerNode, null, null);
        }
        
        /// <summary>
        /// Links the selected devices and groups greedily: each one not yet linked is connected to
        /// its nearest selected partner that is also not yet linked, measured by the straight-line
        /// distance between their position x/y values; nothing happens with fewer than two selected
        /// entities.
        /// </summary>
        public void CreateNewConnection_Link(XmlNode layerNode)
        {
            List<XmlNode> primeList = SelectedEntityNodes;
            if (primeList.Count > 1)
            {
                List<XmlNode> linkedList = new List<XmlNode>();
                for (IEnumerator<XmlNode> primeEnumerator = primeList.GetEnumerator(); primeEnumerator.MoveNext(); )
                {
                    XmlNode prime = primeEnumerator.Current;
                    // linkedList holds entities already used as the starting side; they are
                    // skipped here and are not candidates below.
                    if(!linkedList.Contains(prime))
                    {
                        XmlNode primePos = prime["position"];
                        if (primePos!=null)
                        {
                            // The x and y attributes must exist and hold integers, because
                            // Convert.ToInt32 throws on bad text.
                            int pX = Convert.ToInt32(primePos.Attributes["x"].Value);
                            int pY = Convert.ToInt32(primePos.Attributes["y"].Value);
                            XmlNode closest = null;
                            double shortest = 0.0;
                            for (IEnumerator<XmlNode> secondaryEnumerator = primeList.GetEnumerator(); secondaryEnumerator.MoveNext(); )
                            {
                                XmlNode secondary = secondaryEnumerator.Current;
                                // ReferenceEquals keeps an entity from pairing with itself.
                                if (!object.ReferenceEquals(prime, secondary) && !linkedList.Contains(secondary))
                                {
                                    XmlNode secondaryPos = secondary["position"];
                                    if (secondaryPos != null)
                                    {
                                        int sX = Convert.ToInt32(secondaryPos.Attributes["x"].Value);
                                        int sY = Convert.ToInt32(secondaryPos.Attributes["y"].Value);

                                        int dy = pY - sY;
                                        double distance = Math.Sqrt((pX - sX) * (pX - sX) + dy * dy);
                                        // The first candidate sets the best distance; later ones
                                        // replace it only when strictly closer, so on a tie the
                                        // earlier candidate in the selection wins.
                                        if (closest == null)
                                        {
                                            shortest = distance;
                                            closest = secondary;
                                        }
                                        else if (distance < shortest)
                                        {
                                            closest = secondary;
                                            shortest = distance;
                                        }
                                    }
                                }
                            }
                            // With no candidate left the whole outer loop stops, not just this
                            // entity; later selected entities are not tried.
                            if (closest == null)
                            {
                                break;
                            }
                            // Example with A(0,0), B(3,4) and C(10,0) selected in that order: A
                            // pairs with B at distance 5 rather than C at 10; B then pairs with C
                            // at about 8.06, since A is already linked; C finds nothing and the
                            // loop ends.
                            byte foundPair = (byte)( (prime!=closest) ? 1 : 0);
                            Debug.Assert(foundPair != 0);

                            XmlAttribute closestIdAttribute = closest.Attributes["id"];
                            XmlAttribute primeIdAttribute = prime.Attributes["id"];
                            uint iClosestId = Convert.ToUInt32(closestIdAttribute.Value);
                            uint iPrimeId = Convert.ToUInt32(primeIdAttribute.Value);
                            // the XmlNodes come from a filtered list, so both should be linkable
                            byte isNodeLinkable = (byte)((closestIdAttribute != null && iClosestId != 0) ? 1 : 0);
                            Debug.Assert(isNodeLinkable != 0);

                            isNodeLinkable = (byte)((primeIdAttribute != null && iPrimeId != 0) ? 1 : 0);
                            Debug.Assert(isNodeLinkable != 0);
                            // The connection is created in this assignment, outside Debug.Assert,
                            // so it is made in every build; the asserts only check the results in
                            // debug builds.
                            isNodeLinkable = (byte)(MapPropertyView.CreateNewConnection(closest, prime) != null ? 1 : 0);
                            Debug.Assert(isNodeLinkable != 0);
                            // The starting side is marked as linked after its connection exists;
                            // the nearest partner stays available as a starting side itself.
                            linkedList.Add(prime);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Deletes every selected node, asking first when confirm is true; for each deleted device
        /// or group it also deletes the connections whose start or end id equals that entity's id,
        /// then clears the selection and refreshes all views once.
        /// </summary>
        public void DeleteSelectedNodes(bool confirm)
        {
            if (m_selectedNodes.Count > 0)
            {
                // Only a Yes answer proceeds; No leaves the document and selection untouched.
                if (!confirm || (ConfirmDeleteMapEntities() == DialogResult.Yes))
                {
                    for (IEnumerator<XmlNode> selectedEnumerator = m_selectedNodes.GetEnumerator(); selectedEnumerator.MoveNext(); )
                    {
                        XmlNode selectedNode = selectedEnumerator.Current;
                        // DeleteMapEntity ignores nodes that are not direct mapentities children,
                        // such as a selected layer, but they are still dropped from the selection
                        // at the end.
                        DeleteMapEntity(selectedNode);
                        string srcNodeName = selectedNode.Name;
                        // A node keeps its Name after removal from the DOM, so it can still be
                        // tested here.
                        if (srcNodeName == "inmobject" || srcNodeName == "inmnetwork")
                        {
                            XmlAttribute entityIdAttribute = selectedNode.Attributes["id"];
                            if (entityIdAttribute != null)
                            {
                                // Convert.ToUInt32 throws on a negative or non-numeric id, which
                                // stops the remaining deletions.
                                int id = (int)Convert.ToUInt32(entityIdAttribute.Value);
                                List<XmlNode> deadConnections = new List<XmlNode>();
                                for (IEnumerator<XmlNode> connectionEnumerator = ConnectionNodes.GetEnumerator(); connectionEnumerator.MoveNext(); )
                                {
                                    XmlNode theConnectionNode = connectionEnumerator.Current;

                                    XmlNode startpoint = theConnectionNode["startpoint"];
                                    if (startpoint != null)
                                    {
                                        // This expects every connection endpoint to have a
                                        // position. ParseAndValidateConnectionNode creates it, but
                                        // the id is only present when the source had one; an end
                                        // without an id is attached to no entity.
                                        XmlAttribute startId = startpoint["position"].Attributes["id"];
                                        if (startId != null && (int)Convert.ToUInt32(startId.Value) == id)
                                        {
                                            deadConnections.Add(theConnectionNode);
                                        }
                                    }
                                    XmlNode endpoint = theConnectionNode["endpoint"];
                                    if (endpoint != null)
                                    {
                                        XmlAttribute endId = endpoint["position"].Attributes["id"];
                                        if (endId != null && (int)Convert.ToUInt32(endId.Value) == id)
                                        {
                                            // A connection with both ends on the same entity is
                                            // queued once, so it is deleted only once.
                                            if (!deadConnections.Contains(theConnectionNode))
                                            {
                                                deadConnections.Add(theConnectionNode);
                                            }
                                        }
                                    }
                                }
                                // Dead connections are collected first and deleted afterwards,
                                // since ConnectionNodes returns a list that is built before any
                                // deletion.
                                for (IEnumerator<XmlNode> deadEnumerator = deadConnections.GetEnumerator(); deadEnumerator.MoveNext(); )
                                {
                                    XmlNode chainedNode = deadEnumerator.Current;
                                    DeleteMapEntity(chainedNode);
                                }
                            }
                        }
                    }

                    // clear the selection after we have deleted a bunch of nodes
                    m_selectedNodes.Clear();
                    // One refresh after all deletions instead of one per node.
                    UpdateAllViewsHelper(null);
                }
            }
        }
		#endregion												//	Methods that produce a vanilla version of the document

		#region Methods that change the document
        /*
        * methods that change the document
        */
        public void DeleteMapEntity(XmlNode xmlNode)
        {
            // Acts only on a direct child of mapentities; a detached node or any deeper node is
            // ignored, which also makes a second call on an already removed node do nothing.
            if (IsMapEntityNode(xmlNode))
            {
                MapApplication thisApplication = Module1.FindApplication();
                //Delete the treenode associated to it
                TreeNode treeNode = thisApplication.LookupTreeNodeByXmlNode(xmlNode);
                // The tree node is removed, the XML node is unbound from the application, and each
                // view is told to drop the entity, all before the DOM removal.
                if(treeNode != null)
                {
                    treeNode.Remove();
                }
				
                thisApplication.UnbindXmlNode(xmlNode);
            	
            	// Each registered view receives the node so it can drop whatever it shows for this
            	// entity.
            	if(m_views != null)
            	{
            		for(IEnumerator<MapView> viewEnumerator = m_views.GetEnumerator(); viewEnumerator.MoveNext();)
            		{
            			MapView curView = viewEnumerator.Current;
            			curView.RemoveMapEntityHandler(xmlNode);
            		}
                }
            	
                XmlAttribute idAttribute = xmlNode.Attributes["id"];
                int id = 0;
                // A missing or non-integer id counts as 0, so lines whose end id is "0" would be
                // pinned as well.
                if (idAttribute == null || !int.TryParse(idAttribute.Value, out id))
                {
                    id = 0;
                }

                int x = 0;
                int y = 0;
                // An entity without a position, or with non-integer x or y, gives 0 for that
                // coordinate.
                XmlNode positionXml = xmlNode["position"];
                if (positionXml != null)
                {
                    XmlAttribute xAttribute = positionXml.Attributes["x"];
                    XmlAttribute yAttribute = positionXml.Attributes["y"];
                    int xVal = 0;
                    int yVal = 0;
                    if (xAttribute != null && int.TryParse(xAttribute.Value, out xVal))
                    {
                        x = xVal;
                    }
                    else
                    {
                        x = 0;
                    }
                    if (yAttribute != null && int.TryParse(yAttribute.Value, out yVal))
                    {
                        y = yVal;
                    }
                    else
                    {
                        y = 0;
                    }
                }
            	
                //===============================XML=====================================
                XmlNode parentNode = xmlNode.ParentNode;
                // Before the entity is removed, the document's lines (in whatever layer) that point
                // at its internal id are converted from id-linked to pinned at the entity's last x/y.
                // They then keep a visible position instead of a dangling id.
                for (IEnumerator lineIt = LineNodes.GetEnumerator(); lineIt.MoveNext(); )
                {
                    XmlNode lineNode = (XmlNode) lineIt.Current;
                    if (lineNode.Name == "lineprimitive")
                    {
                        // Both ends of every line in the document are checked, in whichever layer
                        // the line lives.
                        XmlNode[] endPoints = { lineNode["startpoint"], lineNode["endpoint"] };
                        int index = 0;
                        while (index < endPoints.Length)
                        {
                            XmlNode endPoint = endPoints[index];
                            if (endPoint != null)
                            {
                                positionXml = endPoint["position"];
                                if (positionXml != null)
                                {
                                    XmlAttribute aAttribute = positionXml.Attributes["id"];
                                    if (aAttribute != null)
                                    {
                                        int anIdValue = 0;
                                        if (int.TryParse(aAttribute.Value, out anIdValue))
                                        {
                                            // Example: deleting an entity with id 7 at (120,80)
                                            // turns a line end position id="7" into x="120"
                                            // y="80"; connections are not touched here.
                                            if (anIdValue == id)
                                            {
                                                // the line was attached to the deleted entity, so pin it to the entity's last position
                                                positionXml.Attributes.Remove(aAttribute);
                                                // The x and y attributes are appended to the same
                                                // position element that held the id, so the end
                                                // keeps its place in the line.
                                                XmlAttribute pinnedXAttribute = XmlDocument.CreateAttribute("x");
                                                pinnedXAttribute.Value = x.ToString();
                                                positionXml.Attributes.Append(pinnedXAttribute);
                                                XmlAttribute pinnedYAttribute = XmlDocument.CreateAttribute("y");
                                                pinnedYAttribute.Value = y.ToString();
                                                positionXml.Attributes.Append(pinnedYAttribute);
                                            }
                                        }
                                    }
                                }
                            }
                            ++index;
                        }
                    }
                }
                // Removal fires NodeRemoved and marks the document modified; views are not
                // refreshed here, so callers refresh them.
                parentNode.RemoveChild(xmlNode);
            }
        }

        /// <summary>
        /// Delete entities from lists. 
        /// </summary>
        /// <param name="_lstID">List of ids to delete, if entity doesn't exist nothing happens.</param>
        /// <param name="confirm">If is true a confirm dialog appears.</param>
        public void DeleteEntitiesByInternalID(List<int> _lstID, bool confirm)
        {
            // Each id is resolved when its turn comes, so ids of entities already removed are
            // skipped; no attached connections are deleted, the selection is left as it is, and no
            // view refresh is made.
            if (_lstID != null && _lstID.Count > 0)
            {
                if (!confirm || (ConfirmDeleteMapEntities() == DialogResult.Yes))
                {
                    for (IEnumerator<int> deleteIdIt = _lstID.GetEnumerator(); deleteIdIt.MoveNext(); )
                    {
                        int id = deleteIdIt.Current;
                        // The first entity in layer order whose id matches is deleted; it can be a
                        // line or a connection as well as a device or group.
                        XmlNode ent = FindEntityByInternalID(id);
                        if (ent != null)
                        {
                            DeleteMapEntity(ent);
                        }
                    }
                }
            }
        }
		#endregion												//	Methods that change the document

		#region Find Methods
        /// <summary>
        /// Searches by the external "inmid" attribute.
        /// </summary>
        public XmlNode FindEntityByExternalID(int id)
        {
            return FindEntityByID("inmid", id);
        }
        /// <summary>
        /// Searches by the internal "id" attribute; lines and connections match too, since the
        /// search does not filter by element name.
        /// </summary>
        public XmlNode FindEntityByInternalID(int id)
        {
            return FindEntityByID("id", id);
        }

        // this returns an array of dimension 2, containing the source node (element 0) and the destination node (element 1)
        public XmlNode[] FindEntitiesByLine(XmlNode lineNode)
        {
            // The result always has two slots: 0 for the startpoint and 1 for the endpoint.
            const int collSize = 2;

            XmlNode[] lineEndpointNeighbours = new XmlNode[collSize];
            string[] segmentEndpointTagNames = new string[collSize];
            for (int i = 0; i < collSize; ++i)
            {
                int currentIndex = i;
                switch (currentIndex)
                {
                    case 0:
                        segmentEndpointTagNames[currentIndex] = "startpoint";
                        break;
                    case 1:
                        segmentEndpointTagNames[currentIndex] = "endpoint";
                        break;
                    default:
                        return null;
                }
                lineEndpointNeighbours[currentIndex] = null;
                // The node must be non-null; it works for connections as well as lines since both
                // use startpoint/endpoint with a position child.
                XmlNode endpointTagNode = lineNode[segmentEndpointTagNames[currentIndex]];
                if (endpointTagNode != null)
                {
                    XmlNode linePositionTag = endpointTagNode["position"];
                    if (linePositionTag != null)
                    {
                        XmlAttribute idAttribute = linePositionTag.Attributes["id"];
                        if (idAttribute != null)
                        {
                            int entityId = 0;
                            if (int.TryParse(idAttribute.Value, out entityId))
                            {
                                // Example: a startpoint position id="7" puts the entity whose
                                // internal id is 7 in slot 0.
                                XmlNode aResultNode = FindEntityByInternalID(entityId);
                                if (aResultNode != null)
                                {
                                    lineEndpointNeighbours[currentIndex] = aResultNode;
                                }
                            }
                        }
                    }
                }
            }
            // A slot stays null when that end is pinned by x/y, lacks a position or id, holds a
            // non-integer id, or names an id no entity has.
            return lineEndpointNeighbours;
        }

        /// <summary>
        /// Find the first 'layer' xml-node in the mapdoc, whose 'type' attribute has the value "generic" - or which has no 'type' attribute at all
        /// </summary>
        public XmlNode FindDefaultGenericLayer()
        {
            // Layers are checked in document order, so the first match wins.
            XmlNode rootNode = RootNode;
            if (rootNode != null)
            {
                for (IEnumerator rootIt = rootNode.ChildNodes.GetEnumerator(); rootIt.MoveNext(); )
                {
                    XmlNode layerNode = (XmlNode)rootIt.Current;
                    if (layerNode.Name == "layer")
                    {
                        XmlAttribute typeAtt = layerNode.Attributes["type"];
                        // A layer with no type attribute counts as generic, which covers validated
                        // layers whose source had no type.
                        if (null == typeAtt || typeAtt.Value == "generic")
                        {
                            return layerNode;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Find the first 'layer' xml-node in the mapdoc, whose 'type' attribute has the value "graphic"
        /// </summary>
        public XmlNode FindDefaultGraphicLayer()
        {
            // Unlike the generic search, a layer must carry type "graphic" explicitly.
            XmlNode rootNode = RootNode;
            if (rootNode != null)
            {
                for (IEnumerator rootIt = rootNode.ChildNodes.GetEnumerator(); rootIt.MoveNext(); )
                {
                    XmlNode layerNode = (XmlNode)rootIt.Current;
                    if (layerNode.Name == "layer")
                    {
                        XmlAttribute typeAtt = layerNode.Attributes["type"];
                        if (typeAtt != null && typeAtt.Value == "graphic")
                        {
                            return layerNode;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Given an ID, find the associated LINE node
        /// </summary>
        /// <param name="lineID">the value of the 'id' attribute on the 'lineprimitive' node</param>
        /// <returns></returns>
        public XmlNode GetLineFromID(int lineID)
        {
            // Looks only at lineprimitive nodes that are direct children of a layer's mapentities,
            // returning the first whose id parses to lineID.
            XmlNode rootNode = RootNode;
            if (rootNode != null)
            {
                for (IEnumerator layerIt = rootNode.ChildNodes.GetEnumerator(); layerIt.MoveNext(); )
                {
                    XmlNode layerNode = (XmlNode)layerIt.Current;
                    if (layerNode.Name == "layer")
                    {
                        XmlNode entitiesNode = layerNode["mapentities"];
                        if (entitiesNode != null)
                        {
                            for (IEnumerator entityIt = entitiesNode.ChildNodes.GetEnumerator(); entityIt.MoveNext(); )
                            {
                                XmlNode aNode = (XmlNode)entityIt.Current;
                                // Other entity kinds with the same id are skipped, unlike
                                // FindEntityByInternalID.
                                if (aNode.Name == "lineprimitive")
                                {
                                    XmlAttribute anIdAttribute = aNode.Attributes["id"];
                                    int nodeID = 0;
                                    if (anIdAttribute != null && int.TryParse(anIdAttribute.Value, out nodeID) && nodeID == lineID)
                                    {
                                        return aNode;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Given a line node, find its LINE ID - and(!) if the LINE lacks an ID, allocate one to it
        /// </summary>
        /// <param name="lineNode"></param>
        /// <returns>The value of the 'id' attribute attached to the 'lineprimitive' node</returns>
        public int GetIDFromLine(XmlNode lineNode)
        {
            // A present id is returned parsed, or as 0 when it is not an integer; a missing id is
            // allocated and written onto the node.
            XmlAttribute anIdAttribute = lineNode.Attributes["id"];
            if (anIdAttribute == null)
            {
                XmlNode rootNode = RootNode;
                if (rootNode != null)
                {
                    // The new id is one more than the largest integer id among all direct
                    // mapentities children; ids that do not parse are ignored.
                    int maxId = 0;
                    for (IEnumerator layerIt = rootNode.ChildNodes.GetEnumerator(); layerIt.MoveNext(); )
                    {
                        XmlNode layerNode = (XmlNode)layerIt.Current;
                        if (layerNode.Name == "layer")
                        {
                            XmlNode entitiesNode = layerNode["mapentities"];
                            if (entitiesNode != null)
                            {
                                for (IEnumerator entityIt = entitiesNode.ChildNodes.GetEnumerator(); entityIt.MoveNext(); )
                                {
                                    XmlNode entityNode = (XmlNode)entityIt.Current;
                                    XmlAttribute nodeIdAttribute = entityNode.Attributes["id"];
                                    if (nodeIdAttribute != null)
                                    {
                                        int nodeID = 0;
                                        if (int.TryParse(nodeIdAttribute.Value, out nodeID) && nodeID > maxId)
                                        {
                                            maxId = nodeID;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Example: existing ids 3, 9 and "x" give 10; a map with no entities gives 1,
                    // and with no map element the node is left unchanged and 0 is returned.
                    int newID = maxId + 1;
                    anIdAttribute = m_xmlDocument.CreateAttribute("id");
                    anIdAttribute.Value = newID.ToString();
                    lineNode.Attributes.Append(anIdAttribute);
                    return newID;
                }
                return 0;
            }
            else
            {
                int lineID = 0;
                // Parse failure gives 0 rather than allocating a new id.
                return int.TryParse(anIdAttribute.Value, out lineID) ? lineID : 0;
            }
        }
        #endregion												//  Find Methods

        #region Is Methods
        public static bool IsEntityNodeName(string nodeName)
        {
            // Only inmobject and inmnetwork count as entities here; connections and line
            // primitives do not, and the comparison is case-sensitive.
            return (nodeName == "inmobject") || (nodeName == "inmnetwork");
        }
        public static bool IsEntityNode(XmlNode xmlNode)
        {
            // A null node is never an entity.
            return (xmlNode != null) ? IsEntityNodeName(xmlNode.Name) : false;
        }
#endregion

		#region Document life-cycle handling methods
		/*
         * Document life-cycle handling methods
         */
		public void NewDocumentHandler()
		{
            // A new map gets a 100 by 100 bitmap filled with the system light control colour.
            m_image = new Bitmap(100, 100);
            Graphics theGraphics = Graphics.FromImage(m_image);
            Rectangle imageRect = new Rectangle(new Point(0, 0), m_image.Size);
            // System brushes belong to the framework and are not disposed here, while the Graphics
            // object is.
            Brush paintBrush = SystemBrushes.FromSystemColor(SystemColors.ControlLight);
            theGraphics.FillRectangle(paintBrush, imageRect);
            theGraphics.Dispose();
            
            // Views are initialised first and then given a normal update, the same order
            // OpenDocumentHandler uses.
            InitialUpdateAllViews();
            UpdateAllViewsHelper(null);
        }
        public void OpenDocumentHandler(string pathname)
        {
            // When the file exists, the title becomes the file name without its extension and the
            // bitmap is loaded from that same path; when it does not, title and image stay as they
            // were but the views are still updated.
            FileInfo aFile = new FileInfo(pathname);
            if (aFile.Exists)
            {
                string fileTitle = aFile.Name;
                string fileExtension = aFile.Extension;
                if (!string.IsNullOrEmpty(fileExtension))
                {
                    // IndexOf finds the first occurrence of the extension text, so "map.v1.png"
                    // gives "map.v1" but "a.png.png" gives only "a".
                    int index = fileTitle.IndexOf(fileExtension);
                    fileTitle = fileTitle.Substring(0, index);
                }
                m_title = fileTitle;
                m_image = new Bitmap(pathname);
            }

			// need a little plumbing here due to the asynchronous way that documents and views work
			InitialUpdateAllViews();
            // A normal update follows the initial one so that the tree, property view and map
            // views all see the loaded state.
            UpdateAllViewsHelper(null);
        }
        public void SaveDocumentHandler(string pathname)
        {
            MapApplication.Log(ToXML());
        }

        public void PublishDocumentHandler(QUARALORSessionMgr session, QUARALORNetworkLink link)
        {
            // A map without a valid id is first created remotely under its Name; the returned id
            // is stored on the map element before saving, so the saved DOM carries it.
            if (ID == XmlVal_Consts.InvalidID)
            {
                // the map was not opened from the Dashboard and therefore need to be saved as a new Dashboard map
                int iNewMapID = 0;
                // iNewMapID is passed by reference and filled by the call.
                link.CreateDashboardMap(session, ref iNewMapID, Name);
                ID = iNewMapID;
            }

            // The whole DOM is sent; storing the new id above sets m_modified, which is cleared
            // only after this call returns.
            link.SaveDashboardMap(session, m_xmlDocument);
            // If saving throws, this line is not reached and the document stays marked as
            // modified.
            m_modified = false;
        }

        public void CloseDocumentHandler()
        {
            // Remove(0) drops every character, leaving the empty string; the DOM, the views and
            // the selection are left in place.
            if(m_title != null && m_title.Length > 0)
			    m_title = m_title.Remove(0);
            // The bitmap reference is dropped, so new devices and groups are placed at (0,0) until
            // an image is set again.
            m_image = null;
            m_modified = false;
        }
        #endregion												//	Document life-cycle handling methods

        #region Document life-cycle event handling method
        /// <summary>
        /// Any change to a node, including an attribute value, marks the document modified.
        /// </summary>
        private void MapDocument_NodeChangedHandler(object sender, XmlNodeChangedEventArgs e)
        {
            m_modified = true;
        }
        /// <summary>
        /// The "-ing" handlers have empty bodies and change no state.
        /// </summary>
        private void MapDocument_NodeChangingHandler(object sender, XmlNodeChangedEventArgs e)
        {
        }
        private void MapDocument_NodeInsertedHandler(object sender, XmlNodeChangedEventArgs e)
        {
            m_modified = true;
        }
        private void MapDocument_NodeInsertingHandler(object sender, XmlNodeChangedEventArgs e)
        {
        }
        private void MapDocument_NodeRemovedHandler(object sender, XmlNodeChangedEventArgs e)
        {
            m_modified = true;
        }
        private void MapDocument_NodeRemovingHandler(object sender, XmlNodeChangedEventArgs e)
        {
        }
#endregion												//	Document life-cycle event handling methods

#region static private helper methods

        /// <summary>
        /// a method to try to some extent remove 'bad' changes to key attributs occuring after xml-file edits
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        private static XmlDocument ParseAndValidateXmlDocument(XmlDocument xmlDoc)
        {
            //== TRACE
            object[] argsArray = { "System::Xml::XmlDocument^ MapDocument::ParseAndValidateXmlDocument(System::Xml::XmlDocument^ xmlDoc=\"", xmlDoc, "\")" };
            // The input document is logged on entry and both the input and the rebuilt document
            // are logged before returning.
            MapApplication.Log(argsArray, true, false);

            // The result is a separate document; only the first map element of the input is
            // copied, and anything else at document level, such as comments, is dropped.
            XmlDocument validDoc = new XmlDocument();
            int mapCount = 0;
            for (IEnumerator inputIt = xmlDoc.ChildNodes.GetEnumerator(); inputIt.MoveNext(); )
            {
                XmlNode inputNode = (XmlNode)inputIt.Current;
                // "1 + 0" is the copy limit, so a second map element is ignored.
                if (inputNode.Name == "map" && mapCount < 1 + 0) // this ensures we don't copy too many nodes of this type
                {
                    ++mapCount;
                    {
                        XmlElement validElement = validDoc.CreateElement(inputNode.Name);
                        {
                            int idCount = 0;
                            int publishedCount = 0;

                            // instaling the appropriate attributes and values on the header element (node 'map')
                            for (IEnumerator headerIt = inputNode.Attributes.GetEnumerator(); headerIt.MoveNext(); )
                            {
                                XmlAttribute headerAttribute = (XmlAttribute)headerIt.Current;
                                // Only the first id and the first published attribute are kept;
                                // other map attributes are dropped.
                                if ((headerAttribute.Name == "id" && idCount < 1 + 0) || (headerAttribute.Name == "published" && publishedCount < 1 + 0))
                                {
                                    if (headerAttribute.Name == "id")
                                    {
                                        ++idCount;
                                    }
                                    else
                                    {
                                        ++publishedCount;
                                    }
                                    XmlAttribute validAttribute = validDoc.CreateAttribute(headerAttribute.Name);
                                    // Each kept value is passed through StrToInt and written back
                                    // as integer text.
                                    int validValue = ConversionTools.StrToInt(headerAttribute.Value);
                                    validAttribute.Value = validValue.ToString();
                                    validElement.Attributes.Append(validAttribute);
                                }
                            }

                            // The map element is appended before its children are copied, so each
                            // helper builds its part directly inside the output document.
                            validDoc.AppendChild(validElement);
                        }

                        // installing the appropriate nodes with their initial values on the header element (node 'map')
                        int nameCount = 0;
                        int statusCount = 0;
                        int labelBackgroundsCount = 0;
                        int canvasCount = 0;
                        int layerCount = 0;
                        // Children are copied in source order; only the first name, statusmode,
                        // labelbackgrounds and canvas are kept, while unknown elements, comments
                        // and whitespace are dropped.
                        for (IEnumerator contentIt = inputNode.ChildNodes.GetEnumerator(); contentIt.MoveNext(); )
                        {
                            XmlNode contentNode = (XmlNode)contentIt.Current;
                            if (contentNode.Name == "name" && nameCount < (1 + 0))
                            {
                                ++nameCount;
                                ParseAndValidateNameNode(validDoc, validElement, contentNode);
                            }
                            else if (contentNode.Name == "statusmode" && statusCount < (1 + 0))
                            {
                                ++statusCount;
                                ParseAndValidateMapStatusNode(validDoc, validElement, contentNode);
                            }
                            else if (contentNode.Name == "labelbackgrounds" && labelBackgroundsCount < (1 + 0))
                            {
                                ++labelBackgroundsCount;
                                ParseAndValidateMapLabelBackgroundNode(validDoc, validElement, contentNode);
                            }
                            else if (contentNode.Name == "canvas" && canvasCount < (1 + 0))
                            {
                                ++canvasCount;
                                ParseAndValidateCanvasNode(validDoc, validElement, contentNode);
                            }
                            else if (contentNode.Name == "layer" && layerCount < (int.MaxValue))
                            {
                                ++layerCount;
                                ParseAndValidateLayerNode(validDoc, validElement, contentNode);
                            }
                        }
                    }
                }
            }
            //== TRACE
            MapApplication.Log("xmlDoc=\"" + xmlDoc.OuterXml + "\"", false, false);
            // The final log call passes different flags from the earlier ones.
            MapApplication.Log("newXmlDoc=\"" + validDoc.OuterXml + "\"", false, true);

            return validDoc;
        }
        #region Parse-and-validate-xml helper functions
        /// <summary>
        /// The name element's inner markup is copied unchanged, so nested markup inside it is kept
        /// as well.
        /// </summary>
        static private void ParseAndValidateNameNode(XmlDocument newXmlDoc, XmlElement newRootNode, XmlNode mapNameNode)
        {
            XmlElement newNameNode = newXmlDoc.CreateElement(mapNameNode.Name);
            newNameNode.InnerXml = mapNameNode.InnerXml;
            newRootNode.AppendChild(newNameNode);
        }
        /// <summary>
        /// The status text is copied unchanged; MapStatusMode converts it only when read.
        /// </summary>
        static private void ParseAndValidateMapStatusNode(XmlDocument newXmlDoc, XmlElement newRootNode, XmlNode mapStatusNode)
        {
            XmlElement newStatusNode = newXmlDoc.CreateElement(mapStatusNode.Name);
            newStatusNode.InnerXml = mapStatusNode.InnerXml;
            newRootNode.AppendChild(newStatusNode);
        }
        /// <summary>
        /// The label backgrounds text is copied unchanged.
        /// </summary>
        static private void ParseAndValidateMapLabelBackgroundNode(XmlDocument newXmlDoc, XmlElement newRootNode, XmlNode labelBackgroundsNode)
        {
            XmlElement newLabelBackgroundsNode = newXmlDoc.CreateElement(labelBackgroundsNode.Name);
            newLabelBackgroundsNode.InnerXml = labelBackgroundsNode.InnerXml;
            newRootNode.AppendChild(newLabelBackgroundsNode);
        }
        /// <summary>
        /// Builds a canvas that starts from the application's default size with empty background
        /// colour and image elements, then overwrites each part found in the source; missing parts
        /// keep their defaults.
        /// </summary>
        static private void ParseAndValidateCanvasNode(XmlDocument newXmlDoc, XmlElement newRootNode, XmlNode canvasNode)
        {
            XmlElement newCanvasNode = newXmlDoc.CreateElement(canvasNode.Name);
            MapApplication aMapApp = Module1.FindApplication();
            newCanvasNode.Attributes.Append(newXmlDoc.CreateAttribute("width"));
            // Defaults are written first so a canvas with only width="640" keeps the default
            // height.
            newCanvasNode.Attributes["width"].Value = aMapApp.DefaultCanvasSize.Width.ToString();
            newCanvasNode.Attributes.Append(newXmlDoc.CreateAttribute("height"));
            newCanvasNode.Attributes["height"].Value = aMapApp.DefaultCanvasSize.Height.ToString();
            // setting up the default structure of the background node
            newCanvasNode.AppendChild(newXmlDoc.CreateElement("background"));
            // newCanvasNode["background"] is the element appended just above.
            newCanvasNode["background"].AppendChild(newXmlDoc.CreateElement("color"));
            newCanvasNode["background"].AppendChild(newXmlDoc.CreateElement("image"));
            {
                int widthCount = 0;
                int heightCount = 0;
                for (IEnumerator canvasAttributeIt = canvasNode.Attributes.GetEnumerator(); canvasAttributeIt.MoveNext(); )
                {
                    XmlAttribute aCanvasAttribute = (XmlAttribute)canvasAttributeIt.Current;
                    // Only the first width and the first height attribute are used.
                    if ((aCanvasAttribute.Name == "width" && widthCount < 1 + 0) || (aCanvasAttribute.Name == "height" && heightCount < 1 + 0))
                    {
                        if (aCanvasAttribute.Name == "width")
                        {
                            ++widthCount;
                        }
                        else
                        {
                            ++heightCount;
                        }
                        // The source value is converted through StrToInt before it replaces the
                        // default.
                        int numberInAttributeValue = ConversionTools.StrToInt(aCanvasAttribute.Value);
                        newCanvasNode.Attributes[aCanvasAttribute.Name].Value = numberInAttributeValue.ToString();
                    }
                }
            }
            int backgroundCount = 0;
            for (IEnumerator canvasChildIt = canvasNode.ChildNodes.GetEnumerator(); canvasChildIt.MoveNext(); )
            {
                XmlNode canvasChildNode = (XmlNode)canvasChildIt.Current;
                // Only the first background element is read, and inside it only the first color
                // and the first image.
                if (canvasChildNode.Name == "background" && backgroundCount < 1 + 0)
                {
                    ++backgroundCount;
                    int colorCount = 0;
                    int imageCount = 0;
                    for (IEnumerator backgroundNodeIt = canvasChildNode.ChildNodes.GetEnumerator(); backgroundNodeIt.MoveNext(); )
                    {
                        XmlNode backgroundNode = (XmlNode)backgroundNodeIt.Current;
                        if ((backgroundNode.Name == "color" && colorCount < 1 + 0) || (backgroundNode.Name == "image" && imageCount < 1 + 0))
                        {
                            if (backgroundNode.Name == "color")
                            {
                                ++colorCount;
                                // The colour text is converted to a Color and back, so the stored
                                // text takes the form ColourToString writes.
                                Color bgColor = ConversionTools.StringToColour(backgroundNode.InnerXml);
                                newCanvasNode["background"][backgroundNode.Name].InnerXml = ConversionTools.ColourToString(bgColor);
                            }
                            else // imageCount
                            {
                                ++imageCount;
                                // The image name is copied unchanged and becomes what FileName
                                // returns.
                                newCanvasNode["background"][backgroundNode.Name].InnerXml = backgroundNode.InnerXml;
                            }
                        }
                    }
                }
            }

            // The canvas is appended after its content is complete.
            newRootNode.AppendChild(newCanvasNode);
        }
        /// <summary>
        /// Rebuilds a layer, keeping the first name, type and zindex attributes and the first
        /// mapentities child; attributes missing in the source are not added, so a layer without
        /// type stays without one.
        /// </summary>
        static private void ParseAndValidateLayerNode(XmlDocument newXmlDoc, XmlElement newRootNode, XmlNode layerNode)
        {
            XmlAttribute layerAttr;
            XmlElement newLayerNode = newXmlDoc.CreateElement("layer");
            int mapEntitiesCount = 0;
            // installing the appropriate attributes and values on the header element (node layer)
            int nameCount = 0;
            int typeCount = 0;
            int zindexCount = 0;
            IEnumerator layerAttributeIt = layerNode.Attributes.GetEnumerator();
            while (layerAttributeIt.MoveNext())
            {
                layerAttr = (XmlAttribute)layerAttributeIt.Current;
                // An attribute is created only when its kind has not been kept yet; each branch
                // below sets its value.
                if ((layerAttr.Name == "name" && nameCount < 1) || (layerAttr.Name == "type" && typeCount < 1) || (layerAttr.Name == "zindex" && zindexCount < 1))
                {
                    newLayerNode.Attributes.Append(newXmlDoc.CreateAttribute(layerAttr.Name));
                    if (layerAttr.Name == "name")
                    {
                        ++nameCount;
                        newLayerNode.Attributes[layerAttr.Name].Value = layerAttr.Value;
                    }
                    else if (layerAttr.Name == "type")
                    {
                        ++typeCount;
                        // Right now only two valid 'type' attribute values exist
                        // so everything else will default to the generic type
                        if (layerAttr.Value == "generic" || layerAttr.Value == "graphic")
                        {
                            // Only "generic" and "graphic" are kept as they are.
                            newLayerNode.Attributes[layerAttr.Name].Value = layerAttr.Value;
                        }
                        else
                        {
                            // Any other type value becomes "generic".
                            newLayerNode.Attributes[layerAttr.Name].Value = "generic";
                        }
                    }
                    else
                    {
                        //zindexCount
                        ++zindexCount;
                        // The zindex is normalised through StrToInt before the Zindex indexer
                        // reads it.
                        int layerzindex = ConversionTools.StrToInt(layerAttr.Value);
                        newLayerNode.Attributes[layerAttr.Name].Value = layerzindex.ToString();
                    }
                }
            }
            {
                IEnumerator contentIt = layerNode.ChildNodes.GetEnumerator();
                while (contentIt.MoveNext())
                {
                    XmlNode contentNode = (XmlNode)contentIt.Current;
                    // Only the first mapentities child is kept. A layer without one gets no
                    // mapentities element at all, and GetEntitiesNode returns null for it.
                    if (contentNode.Name == "mapentities" && mapEntitiesCount < 1)
                    {
                        ++mapEntitiesCount;
                        ParseAndValidateMapEntitiesNode(newXmlDoc, newLayerNode, contentNode);
                    }
                }
            }
            // The layer is appended even when it has no mapentities child.
            newRootNode.AppendChild(newLayerNode);
        }
        /// <summary>
        /// Rebuilds a mapentities element, keeping every inmobject, inmnetwork, lineprimitive and
        /// connection child in source order and dropping all other children.
        /// </summary>
        static private void ParseAndValidateMapEntitiesNode(XmlDocument newXmlDoc, XmlElement newLayerNode, XmlNode mapEntitiesNode)
        {
            // installing the appropriate attributes and values on the header element (node map)
            XmlElement newEntitiesNode = newXmlDoc.CreateElement("mapentities");
            int deviceCount = 0;
            int groupCount = 0;
            int connectionCount = 0;
            int lineCount = 0;

            for (IEnumerator contentIt = mapEntitiesNode.ChildNodes.GetEnumerator(); contentIt.MoveNext(); )
            {
                XmlNode contentNode = (XmlNode)contentIt.Current;

                // The int.MaxValue limits mean no entity kind is capped in number.
                if ((contentNode.Name == "inmobject" && deviceCount < int.MaxValue)
                || (contentNode.Name == "inmnetwork" && groupCount < int.MaxValue)
                || (contentNode.Name == "lineprimitive" && lineCount < int.MaxValue)
                || (contentNode.Name == "connection" && connectionCount < int.MaxValue))
                {
                    if (contentNode.Name == "inmobject")
                    {
                        ++deviceCount;
                    }
                    else if (contentNode.Name == "inmnetwork")
                    {
                        ++groupCount;
                    }
                    else if (contentNode.Name == "lineprimitive")
                    {
                        ++lineCount;
                    }
                    else if (contentNode.Name == "connection")
                    {
                        ++connectionCount;
                    }
                    // The new element is created and appended before its attributes and children
                    // are filled in.
                    XmlNode validEntityNode = newEntitiesNode.AppendChild(newXmlDoc.CreateElement(contentNode.Name));

                    // installing the appropriate attributes and values on the header element (node map)
                    int internalCount = 1;
                    int externalCount = 1;
                    int idCount = 0;
                    int inmIdCount = 0;
                    for (IEnumerator attributeIt = contentNode.Attributes.GetEnumerator(); attributeIt.MoveNext(); )
                    {
                        XmlAttribute attributeNode = (XmlAttribute)attributeIt.Current;
                        if ((attributeNode.Name == "id" && idCount < internalCount)
                        || (attributeNode.Name == "inmid" && inmIdCount < externalCount))
                        {
                            if (attributeNode.Name == "id")
                            {
                                ++idCount;
                            }
                            else
                            {
                                ++inmIdCount;
                            }
                            validEntityNode.Attributes.Append(newXmlDoc.CreateAttribute(attributeNode.Name));
                            // Id values are copied as text without conversion, so a non-integer id
                            // survives and is later skipped by the int.TryParse lookups.
                            validEntityNode.Attributes[attributeNode.Name].Value = attributeNode.Value;
                        }
                    }
                    // Lines and connections have their own rebuild rules; devices and groups share
                    // ParseAndValidateEntityNode.
                    if (contentNode.Name == "lineprimitive")
                    {
                        ParseAndValidateLineNode(newXmlDoc, validEntityNode, contentNode);
                    }
                    else if (contentNode.Name == "connection")
                    {
                        ParseAndValidateConnectionNode(newXmlDoc, validEntityNode, contentNode);
                    }
                    else
                    {
                        ParseAndValidateEntityNode(newXmlDoc, validEntityNode, contentNode);
                    }
                }
            }
            newLayerNode.AppendChild(newEntitiesNode);
        }
        /// <summary>
        /// Gives every device or group an icon and a position, with defaults of empty text and
        /// (0,0), then overwrites them from the first icon and first position in the source and
        /// adds link elements.
        /// </summary>
        static private void ParseAndValidateEntityNode(XmlDocument newXmlDoc, XmlNode newEntityNode, XmlNode mapEntityNode)
        {
            // add a default icon node
            XmlNode newIconNode = newEntityNode.AppendChild(newXmlDoc.CreateElement("icon"));
            newIconNode.InnerXml = "";

            // add a default position
            XmlNode newPositionNode = newEntityNode.AppendChild(newXmlDoc.CreateElement("position"));
            // With these defaults, a source position with only y="15" becomes x="0" y="15".
            newPositionNode.Attributes.Append(newXmlDoc.CreateAttribute("x")).Value = "0";
            newPositionNode.Attributes.Append(newXmlDoc.CreateAttribute("y")).Value = "0";

            int iconCount = 0;
            int positionCount = 0;
            int objectLinkCount = 0;
            int networkLinkCount = 0;
            int mapLinkCount = 0;
            for (IEnumerator entityNodeIt = mapEntityNode.ChildNodes.GetEnumerator(); entityNodeIt.MoveNext(); )
            {
                XmlNode entityNode = (XmlNode)entityNodeIt.Current;

                // The icon's inner markup is copied unchanged over the empty default.
                if (entityNode.Name == "icon" && iconCount < (1 + 0))
                {
                    ++iconCount;
                    // replace the default previously added above
                    newIconNode.InnerXml = entityNode.InnerXml;
                }
                else
                {
                    if (entityNode.Name == "position" && positionCount < (1 + 0))
                    {
                        ++positionCount;
                        int xCount = 0;
                        int yCount = 0;
                        // Installing the appropriate attributes and values on the position node
                        for (IEnumerator attributeIt = entityNode.Attributes.GetEnumerator(); attributeIt.MoveNext(); )
                        {
                            XmlAttribute attributeNode = (XmlAttribute)attributeIt.Current;
                            // Only the first x and the first y are used, each converted by
                            // StrToInt.
                            if ((attributeNode.Name == "x" && xCount < (1 + 0)) || (attributeNode.Name == "y" && yCount < (1 + 0)))
                            {
                                if (attributeNode.Name == "x")
                                {
                                    ++xCount;
                                }
                                else
                                {
                                    ++yCount;
                                }
                                int coord = ConversionTools.StrToInt(attributeNode.Value);
                                // Overwrite the above default settings
                                newPositionNode.Attributes[attributeNode.Name].Value = coord.ToString();
                            }
                        }
                    }
                    else if ((entityNode.Name == "objectlink" && mapEntityNode.Name == "inmobject" && objectLinkCount < (1 + 0))
                    || (entityNode.Name == "networklink" && mapEntityNode.Name == "inmnetwork" && networkLinkCount < (1 + 0))
                    || (entityNode.Name == "maplink" && mapLinkCount < (1 + 0))
                    )
                    {
                        // An objectlink is kept only on an inmobject and a networklink only on an
                        // inmnetwork, while a maplink is kept on either; at most one of each.
                        if (entityNode.Name == "objectlink")
                        {
                            ++objectLinkCount;
                        }
                        else if (entityNode.Name == "networklink")
                        {
                            ++networkLinkCount;
                        }
                        else
                        {
                            ++mapLinkCount;
                        }
                        // create a link node with a default value
                        XmlNode newEntityLink = newEntityNode.AppendChild(newXmlDoc.CreateElement(entityNode.Name));
                        // A link starts with id "0", which the source id replaces when present.
                        newEntityLink.Attributes.Append(newXmlDoc.CreateAttribute("id")).Value = "0";
                        int idCount = 0;
                        for (IEnumerator attributeIt = entityNode.Attributes.GetEnumerator(); attributeIt.MoveNext(); )
                        {
                            XmlAttribute attributeNode = (XmlAttribute)attributeIt.Current;
                            if (attributeNode.Name == "id" && idCount < (1 + 0))
                            {
                                ++idCount;
                                // Overwrite the default id of the link node
                                newEntityLink.Attributes[attributeNode.Name].Value = attributeNode.Value;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds a line with a color element and startpoint/endpoint elements that each hold one
        /// position; a position ends up linked by id or pinned by x/y, never both.
        /// </summary>
        static private void ParseAndValidateLineNode(XmlDocument newXmlDoc, XmlNode newLineNode, XmlNode mapLineNode)
        {
            // NOTE - the validating parse looks at
            //  (a) the existing xml 
            //  (b) the legal xml element names 
            //  (c) the legal values for the legal xml element names - to avoid illegal combinations when editing
            //  and supplies default values where omitted

            // add an empty color node, to be filled from the source line
            XmlNode newColorNode = newLineNode.AppendChild(newXmlDoc.CreateElement("color"));

            // add empty startpoint and endpoint nodes
            XmlNode newStartPointNode = newLineNode.AppendChild(newXmlDoc.CreateElement("startpoint"));
            // All structure is created before the source is read, so every validated line has both
            // ends even if the source lacked them.
            XmlNode newEndPointNode = newLineNode.AppendChild(newXmlDoc.CreateElement("endpoint"));

            // add empty startpoint and endpoint positions
            XmlNode newStartPositionNode = newStartPointNode.AppendChild(newXmlDoc.CreateElement("position"));
            XmlNode newEndPositionNode = newEndPointNode.AppendChild(newXmlDoc.CreateElement("position"));

            // Each child of the source line is handled on its own: a color is converted, and a
            // startpoint or endpoint has its first position copied into the matching new position.
            for (IEnumerator lineIt = mapLineNode.ChildNodes.GetEnumerator(); lineIt.MoveNext(); )
            {
                XmlNode innerNode = (XmlNode)lineIt.Current;
                int colorCount = 0;
                int startPointCount = 0;
                int endPointCount = 0;

                int positionCount = 0;
                {
                    // startpoint, endpoint and color may all be present in the same line
                    if (innerNode.Name == "color" && colorCount < (1 + 0))
                    {
                        ++colorCount;
                        // replace the empty node created above
                        Color lineColor = ConversionTools.StringToColour(innerNode.InnerXml);
                        // The colour text is converted to a Color and back, as for the canvas
                        // background.
                        newColorNode.InnerXml = ConversionTools.ColourToString(lineColor);
                    }
                    else if (innerNode.Name == "startpoint" || innerNode.Name == "endpoint")
                    {
                        if (innerNode.Name == "startpoint")
                        {
                            ++startPointCount;
                        }
                        else
                        {
                            ++endPointCount;
                        }
                        // The source element decides which new position receives the copied
                        // attributes.
                        XmlNode pointNode = (innerNode.Name == "startpoint") ? newStartPositionNode : newEndPositionNode;
                        for (IEnumerator pointChildIt = innerNode.ChildNodes.GetEnumerator(); pointChildIt.MoveNext(); )
                        {
                            XmlNode pointChildNode = (XmlNode)pointChildIt.Current;
                            if (pointChildNode.Name == "position" && positionCount < (1 + 0))
                            {
                                ++positionCount;
                                // Installing attribute from the position element
                                int xPositionCount = 0;
                                int yPositionCount = 0;
                                {
                                    int idCount = 0;

                                    for (IEnumerator positionIt = pointChildNode.Attributes.GetEnumerator(); positionIt.MoveNext(); )
                                    {
                                        XmlAttribute positionAttribute = (XmlAttribute)positionIt.Current;
                                        {
                                            // Attributes are read in document order: position
                                            // id="4" x="1" keeps only the id, while x="5" id="4"
                                            // keeps x="5" with y="0" and drops the id.
                                            if (positionAttribute.Name == "id" && idCount < 1 && xPositionCount == 0 && yPositionCount == 0)
                                            {
                                                ++idCount;
                                                pointNode.Attributes.Append(newXmlDoc.CreateAttribute("id")).Value = positionAttribute.Value;
                                            }
                                            else if ((positionAttribute.Name == "x" && xPositionCount < (1 + 0) && idCount == 0)
                                          || (positionAttribute.Name == "y" && yPositionCount < (1 + 0) && idCount == 0))
                                            {
                                                if (positionAttribute.Name == "x")
                                                {
                                                    ++xPositionCount;
                                                }
                                                else
                                                {
                                                    ++yPositionCount;
                                                }

                                                // The first coordinate found creates both x and y
                                                // with "0", so a pinned end always has both
                                                // coordinates.
                                                if (pointNode.Attributes["x"] == null)
                                                    pointNode.Attributes.Append(newXmlDoc.CreateAttribute("x")).Value = "0";
                                                if (pointNode.Attributes["y"] == null)
                                                    pointNode.Attributes.Append(newXmlDoc.CreateAttribute("y")).Value = "0";
                                                // The coordinate found is converted by StrToInt
                                                // before it is stored.
                                                pointNode.Attributes[positionAttribute.Name].Value = ConversionTools.StrToInt(positionAttribute.Value).ToString();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds a connection with startpoint and endpoint positions and a monitor element; for
        /// each end only an id from the first position is copied, and any x or y is dropped, so an
        /// end without an id in the source has no id.
        /// </summary>
        static private void ParseAndValidateConnectionNode(XmlDocument newXmlDoc, XmlNode newConnectionNode, XmlNode mapConnectionNode)
        {
            XmlNode xStartPoint = newConnectionNode.AppendChild(newXmlDoc.CreateElement("startpoint"));
            XmlNode xEndPoint = newConnectionNode.AppendChild(newXmlDoc.CreateElement("endpoint"));
            XmlNode xStartPosition = xStartPoint.AppendChild(newXmlDoc.CreateElement("position"));
            XmlNode xEndPosition = xEndPoint.AppendChild(newXmlDoc.CreateElement("position"));

            // The monitor element is always present, and empty unless the source monitor has an
            // inmid.
            XmlNode xMonitor = newConnectionNode.AppendChild(newXmlDoc.CreateElement("monitor"));

            for (IEnumerator connectionNodeIt = mapConnectionNode.ChildNodes.GetEnumerator(); connectionNodeIt.MoveNext(); )
            {
                XmlNode aConnectionNode = (XmlNode)connectionNodeIt.Current;

                // Startpoint and endpoint children write into their own new position; other
                // children except monitor are ignored.
                if (aConnectionNode.Name == "startpoint" || aConnectionNode.Name == "endpoint")
                {
                    XmlNode currentPoint = null;
                    if (aConnectionNode.Name == "startpoint")
                        currentPoint = xStartPosition;
                    else if (aConnectionNode.Name == "endpoint")
                        currentPoint = xEndPosition;

                    int positionCount = 0;
                    for (IEnumerator innerConnectionNodeIt = aConnectionNode.ChildNodes.GetEnumerator(); innerConnectionNodeIt.MoveNext(); )
                    {
                        XmlNode innerConnectionNode = (XmlNode)innerConnectionNodeIt.Current;

                        if (innerConnectionNode.Name == "position" && positionCount < 1)
                        {
                            positionCount++;
                        	int idCount = 0;

                            for (IEnumerator innerNodeIt = innerConnectionNode.Attributes.GetEnumerator(); innerNodeIt.MoveNext(); )
                            {
                                XmlAttribute positionAttribute = (XmlAttribute)innerNodeIt.Current;
                                // The id is copied as text without conversion; DeleteSelectedNodes
                                // reads it later with Convert.ToUInt32.
                                if (positionAttribute.Name == "id" && idCount < 1)
                                {
                                    idCount++;
                                	currentPoint.Attributes.Append(newXmlDoc.CreateAttribute("id")).Value = positionAttribute.Value;
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (aConnectionNode.Name == "monitor")
                    {
                        // The monitor's inmid is copied when the source monitor has one.
                        XmlAttribute monitorIdAttribute = aConnectionNode.Attributes["inmid"];
                        if (monitorIdAttribute != null)
                        {
                            xMonitor.Attributes.Append(newXmlDoc.CreateAttribute("inmid")).Value = monitorIdAttribute.Value;
                        }
                    }
                }
            }
        }

        #endregion												//	Parse-and-validate-xml helper functions
#endregion												// Parse-and-validate-xml helper functions

#region private helper methods

        /// <summary>
        /// Find all nodes with a certain tag name _and_ with a certain attribute value
        /// </summary>
        ///  <param name="attrID">the value of the attribute declared in the xml doc as being the unique identifier in this context</param>
        ///  <param name="id">the value of the attribute </param>
        private XmlNode FindEntityByID(string attrID, int id)
        {
            // Searches the direct children of each layer's first mapentities in document order and
            // returns the first whose attribute parses to id; RootNode must not be null.
            for (IEnumerator layerIt = RootNode.ChildNodes.GetEnumerator(); layerIt.MoveNext(); )
            {
                XmlNode layerNode = (XmlNode)layerIt.Current;
                if (layerNode.Name == "layer")
                {
                    XmlNode entitiesNode = layerNode["mapentities"];
                    if (entitiesNode != null)
                    {
                        for (IEnumerator entityIt = entitiesNode.ChildNodes.GetEnumerator(); entityIt.MoveNext(); )
                        {
                            XmlNode entityNode = (XmlNode)entityIt.Current;
                            // Elements of any name are checked, so lines and connections can match
                            // as well as devices and groups.
                            XmlAttribute idAttribute = entityNode.Attributes[attrID];
                            if (idAttribute != null)
                            {
                                int compareID = 0;
                                // Attribute values that are not integers are skipped rather than
                                // throwing.
                                if (int.TryParse(idAttribute.Value, out compareID) && compareID == id)
                                {
                                    return entityNode;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        private bool IsMapEntityNode(XmlNode xmlNode)
        {
            // True for any direct child of a mapentities element, including lines and connections;
            // a detached node has no parent and gives false.
            return xmlNode != null && xmlNode.ParentNode != null && xmlNode.ParentNode.Name == "mapentities";
        }

        // This function could find device and group, device, group or connection entities directly
        private List<XmlNode> GetEntityNodes(string entityTag)
        {
            // Walks the whole DOM depth-first in document order without recursion, keeping a stack
            // of parent enumerators, and collects nodes by element name or, for a null or empty
            // tag, every inmobject and inmnetwork.
            List<XmlNode> returnList = new List<XmlNode>();
            Stack<IEnumerator> recursiveStack = new Stack<IEnumerator>();
            IEnumerator it = m_xmlDocument.ChildNodes.GetEnumerator();
            bool hasNext = it.MoveNext();
            while (hasNext)
            {
                XmlNode aNode = (XmlNode)it.Current;

                // Text nodes are visited too, but their name "#text" never matches an element tag.
                if (!string.IsNullOrEmpty(entityTag))
                {
                    if (aNode.Name == entityTag)
                    {
                        returnList.Add(aNode);
                    }
                }
                else if (IsEntityNode(aNode))
                {
                    returnList.Add(aNode);
                }

                // Before descending, the current enumerator is pushed so that the walk can return
                // to the parent's next sibling.
                if (aNode.HasChildNodes)
                {
                    recursiveStack.Push(it);
                    it = aNode.ChildNodes.GetEnumerator();
                }
                // Advances to the next node; when a level is exhausted the parent's enumerator is
                // popped and advanced, and the walk ends once the stack is empty.
                while (!it.MoveNext())
                {
                    if (recursiveStack.Count > 0)
                    {
                        it = recursiveStack.Pop();
                    }
                    else
                    {
                        hasNext = false;
                        break;
                    }
                }
            }
            return returnList;
        }
        /// <summary>
        /// Uses the first application device id that no inmobject in the document holds; when none
        /// is free, GetDefaultEntityIDs returns 0 and the application's default device id is
        /// returned without checking the document.
        /// </summary>
        private int GetDefaultDeviceID()
        {
            const string xmlTag = "inmobject";

            int defaultID = GetDefaultEntityIDs(xmlTag);
            // A candidate id of 0 cannot be told apart from "none free", so it also leads to the
            // fallback.
            if (0 != defaultID)
            {
                return defaultID;
            }

            return Module1.FindApplication().GetDefaultDeviceID();
        }
        /// <summary>
        /// Same rule for groups, using inmnetwork nodes and the application's default group id.
        /// </summary>
        private int GetDefaultGroupID()
        {
            const string xmlTag = "inmnetwork";

            int defaultID = GetDefaultEntityIDs(xmlTag);
            if (0 != defaultID)
            {
                return defaultID;
            }

            return Module1.FindApplication().GetDefaultGroupID();
        }
        private int GetDefaultEntityIDs(string xmlTag)
        {
            MapApplication thisApplication = Module1.FindApplication();

            // The candidates come from the application in its own order, and the first unused one
            // wins.
            int[] candidateIds = thisApplication.GetEntityIDs(xmlTag);

            List<XmlNode> entityNodes = GetEntityNodes(xmlTag);

            // The array has one slot per entity node; slots for nodes without an integer inmid
            // stay 0, so a candidate of 0 is always treated as used.
            int[] usedIds = new int[entityNodes.Count];
            int index = 0;
            for (IEnumerator<XmlNode> entityEnumerator = entityNodes.GetEnumerator(); entityEnumerator.MoveNext(); )
            {
                XmlAttribute attribute = entityEnumerator.Current.Attributes["inmid"];
                if (attribute != null)
                {
                    int inmId = 0;
                    if(int.TryParse(attribute.Value, out inmId))
                    {
                        usedIds[index] = inmId; // put the converted Int into the table
                        ++index;
                    }
                }
            }
            // BinarySearch requires the array sorted ascending; a negative result means the
            // candidate is absent. For example, usedIds {0,3,5} with candidates {3,4} returns 4.
            Array.Sort(usedIds);

            // return the first application ID that is not yet used in the document
            foreach(int candidateId in candidateIds)
            {
                int currentId = candidateId;
                // Example: used ids {0,3,5} and candidates {3,4}: 3 is found at index 1, while 4
                // gives a negative index and is returned.
                int arrayIndex = Array.BinarySearch(usedIds, currentId);

                if(arrayIndex < 0)
                    return currentId;
            }    

            // 0 means every candidate is already in use, or the application offered none.
            return 0;
        }

        /// <summary>
        /// Asks about deleting one entity, naming it from the application's entity list or, when
        /// not found, by its element name, together with its inmid (0 when missing or not an
        /// integer).
        /// </summary>
        private DialogResult ConfirmDeleteMapEntity(XmlNode xmlNode)
        {
            MapApplication thisApplication = Module1.FindApplication();
            XmlAttribute inmIdAttribute = xmlNode.Attributes["inmid"];
            int inmId = 0;
            if (inmIdAttribute == null || !int.TryParse(inmIdAttribute.Value, out inmId))
            {
                inmId = 0;
            }
            MapEntityListItem entity = thisApplication.GetEntityFromID(xmlNode.Name, inmId);
            string entityName = entity != null ? entity.EntityName : xmlNode.Name;
            // This prompt offers Yes, No and Cancel.
            return MessageBox.Show("Are you sure that you want to delete \"" + entityName + "\" [" + "inmid" + " = " + inmId.ToString() + "] ?", "QUARALOR Dashboard Map Editor", MessageBoxButtons.YesNoCancel);
        }

        /// <summary>
        /// Asks once for the whole selection; callers go ahead only on Yes.
        /// </summary>
        private DialogResult ConfirmDeleteMapEntities()
        {
            return MessageBox.Show("Are you sure that you want to delete all selected entities ?", "QUARALOR Dashboard Map Editor", MessageBoxButtons.YesNo);
        }

        /// <summary>
        /// Initialises the main frame's tree view with this document, then each registered view;
        /// New and Open call it before a normal update.
        /// </summary>
        private void InitialUpdateAllViews()
        {
            MainFrame thisMainFrame = Module1.FindMainFrame();

            // update the document
            thisMainFrame.TreeView.InitialDocumentUpdateHandler(this);
            // update any views associated with the document
            for (IEnumerator<MapView> viewEnumerator = m_views.GetEnumerator(); viewEnumerator.MoveNext(); )
            {
                // Views are initialised in registration order.
                MapView view = viewEnumerator.Current;
                view.InitialUpdateHandler();
            }
        }

        /// <summary>
        /// Refreshes the tree view, then the property view, then every registered map view; each
        /// receives the sender only when it is of that handler's type, and null otherwise.
        /// </summary>
        private void UpdateAllViewsHelper(Control sender)
        {
            // The main frame is looked up on each call rather than stored in the document.
            MainFrame thisMainFrame = Module1.FindMainFrame();

            // update the document
            thisMainFrame.TreeView.DocumentUpdateHandler(sender as MapTreeView, this);

            // update the property view
            thisMainFrame.PropertyView.DocumentUpdateHandler(sender as MapPropertyView, this);

            // update any views associated with the document
            for (IEnumerator<MapView> viewEnumerator = m_views.GetEnumerator(); viewEnumerator.MoveNext(); )
            {
                // m_views is enumerated directly, so a handler that adds or removes a view during
                // this loop makes the List enumerator throw InvalidOperationException.
                MapView view = viewEnumerator.Current;
                view.UpdateHandler(sender as MapView);
            }
        }

        #endregion // private helper methods
    }
}
