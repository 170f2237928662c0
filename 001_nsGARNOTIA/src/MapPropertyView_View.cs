using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace nsGARNOTIA
{
    /// <summary>
    /// Property view below the map tree. It owns one page of each kind on a shared page list (only
    /// one page is visible at a time), makes the descriptors bound to the tree nodes, and shows the
    /// page of the selected node or nodes. Its statics create and delete entities of the active map
    /// and add or drop their tree nodes.
    /// </summary>
    public class MapPropertyView : Panel
    {
        private List<MapEmptyPanel> m_panelCollection;
        private MapEmptyPanel m_emptyPanel;
        private MapBaseProperties m_baseProperties;
        private MapLayerProperties m_layerProperties;
        private MapDeviceProperties m_deviceProperties;
        private MapGroupProperties m_groupProperties;
        private MapLineProperties m_lineProperties;
        private MapConnectionProperties m_connectionProperties;
        private MapMultipleEntityProperties m_multipleEntityProperties;
        private MapMultipleEntityTreeNodeDesc m_multipleEntityDesc;

        public MapPropertyView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            m_panelCollection = new List<MapEmptyPanel>();
            m_emptyPanel = new MapEmptyPanel(m_panelCollection);
            m_baseProperties = new MapBaseProperties(ref m_panelCollection);
            m_layerProperties = new MapLayerProperties(ref m_panelCollection);
            m_deviceProperties = new MapDeviceProperties(ref m_panelCollection);
            m_groupProperties = new MapGroupProperties(ref m_panelCollection);
            m_lineProperties = new MapLineProperties(ref m_panelCollection);
            m_connectionProperties = new MapConnectionProperties(ref m_panelCollection);
            m_multipleEntityProperties = new MapMultipleEntityProperties(ref m_panelCollection);
            m_multipleEntityDesc = new MapMultipleEntityTreeNodeDesc(m_multipleEntityProperties);
            m_emptyPanel.Name = "MapEmptyPanel";

            SuspendLayout();
            foreach (MapEmptyPanel panel in m_panelCollection)
            {
                panel.Dock = DockStyle.Fill;
                Controls.Add(panel);
            }
            m_emptyPanel.PanelSelected();
            ResumeLayout(false);
        }

        #region Descriptors of the tree nodes
        internal object CreateMapBaseTag(XmlNode xmlNode)
        {
            return new MapBaseTreeNodeDesc(m_baseProperties, xmlNode);
        }

        internal object CreateMapLayerTag(XmlNode xmlNode)
        {
            return new MapLayerTreeNodeDesc(m_layerProperties, xmlNode);
        }

        internal object CreateDevicesNodeTag(XmlDocument xmlDoc)
        {
            return new DevicesNodeDecriptor(m_emptyPanel, xmlDoc);
        }

        internal object CreateGroupsNodeTag(XmlDocument xmlDoc)
        {
            return new GroupsNodeDecriptor(m_emptyPanel, xmlDoc);
        }

        internal object CreateLinesNodeTag(XmlDocument xmlDoc)
        {
            return new LinesNodeDecriptor(m_emptyPanel, xmlDoc);
        }

        internal object CreateConnectionsNodeTag(XmlDocument xmlDoc)
        {
            return new ConnectionsNodeDecriptor(m_emptyPanel, xmlDoc);
        }

        internal object CreateMapDeviceTag(XmlNode xmlNode)
        {
            return new MapDeviceTreeNodeDesc(m_deviceProperties, xmlNode);
        }

        internal object CreateMapGroupTag(XmlNode xmlNode)
        {
            return new MapGroupTreeNodeDesc(m_groupProperties, xmlNode);
        }

        internal object CreateMapLineTag(XmlNode xmlNode)
        {
            return new MapLineTreeNodeDesc(m_lineProperties, xmlNode);
        }

        internal object CreateMapConnectionTag(XmlNode xmlNode)
        {
            return new MapConnectionTreeNodeDesc(m_connectionProperties, xmlNode);
        }

        /// <summary>
        /// The context menu of the descriptor bound to the tree node, or null.
        /// </summary>
        public ContextMenuStrip this[TreeNode treeNode]
        {
            get
            {
                TreeNodeDescriptor desc = Module1.FindApplication().LookupTagByTreeNode(treeNode) as TreeNodeDescriptor;
                return desc != null ? desc.ContextMenuStrip : null;
            }
        }
        #endregion

        #region Pages
        /// <summary>
        /// Shows the page of the tree selection: the node's own page for one node, the page for
        /// several entities for more, and the empty panel for none or for a node without a page.
        /// </summary>
        public void UpdatePropertyPage()
        {
            List<TreeNode> treeNodes = Module1.FindMainFrame().TreeView.SelectedNodes;
            if (treeNodes.Count > 1)
            {
                m_multipleEntityDesc.UpdatePropertyPage();
            }
            else if (treeNodes.Count == 1)
            {
                ShowPage(Module1.FindApplication().LookupTagByTreeNode(treeNodes[0]) as TreeNodeDescriptor);
            }
            else
            {
                m_emptyPanel.PanelSelected();
            }
        }

        /// <summary>
        /// The same as above for a list of map XML nodes.
        /// </summary>
        public void UpdatePropertyPage(List<XmlNode> xmlNodes)
        {
            if (xmlNodes.Count > 1)
            {
                m_multipleEntityDesc.UpdatePropertyPage();
            }
            else if (xmlNodes.Count == 1)
            {
                ShowPage(Module1.FindApplication().LookupTagByXmlNode(xmlNodes[0]) as TreeNodeDescriptor);
            }
            else
            {
                m_emptyPanel.PanelSelected();
            }
        }

        private void ShowPage(TreeNodeDescriptor desc)
        {
            if (desc != null)
            {
                desc.UpdatePropertyPage();
            }
            else
            {
                m_emptyPanel.PanelSelected();
            }
        }

        /// <summary>
        /// A document change reloads the shown page, unless this view sent the update itself.
        /// </summary>
        internal void DocumentUpdateHandler(MapPropertyView sender, MapDocument doc)
        {
            MapApplication.Log(new object[] { "void MapPropertyView::DocumentUpdateHandler(MapPropertyView^ sender=\"", sender, "\", MapDocument^ doc=\"", doc, "\")" });
            if (sender == this)
            {
                return;
            }
            UpdatePropertyPage();
        }
        #endregion

        #region Creating and deleting entities of the active map
        public static XmlNode CreateNewDevice()
        {
            MapDocument doc = Module1.FindApplication().ActiveDocument;
            XmlNode layerNode = doc != null ? doc.FindDefaultGenericLayer() : null;
            if (layerNode == null)
            {
                return null;
            }
            XmlNode deviceNode = doc.CreateNewDevice(layerNode);
            MapPropertyView view = Module1.FindMainFrame().PropertyView;
            AddEntityTreeNode(layerNode, "Devices", deviceNode, (TreeNodeDescriptor)view.CreateMapDeviceTag(deviceNode), null);
            return deviceNode;
        }

        public static XmlNode CreateNewGroup()
        {
            MapDocument doc = Module1.FindApplication().ActiveDocument;
            XmlNode layerNode = doc != null ? doc.FindDefaultGenericLayer() : null;
            if (layerNode == null)
            {
                return null;
            }
            XmlNode groupNode = doc.CreateNewGroup(layerNode);
            MapPropertyView view = Module1.FindMainFrame().PropertyView;
            AddEntityTreeNode(layerNode, "Groups", groupNode, (TreeNodeDescriptor)view.CreateMapGroupTag(groupNode), null);
            return groupNode;
        }

        public static XmlNode CreateNewLine(Line line)
        {
            MapDocument doc = Module1.FindApplication().ActiveDocument;
            XmlNode layerNode = doc != null ? doc.FindDefaultGraphicLayer() : null;
            if (layerNode == null)
            {
                return null;
            }
            return AddLineTreeNode(layerNode, doc.CreateNewLine(layerNode, line));
        }

        public static XmlNode CreateNewLine()
        {
            MapDocument doc = Module1.FindApplication().ActiveDocument;
            XmlNode layerNode = doc != null ? doc.FindDefaultGraphicLayer() : null;
            if (layerNode == null)
            {
                return null;
            }
            return AddLineTreeNode(layerNode, doc.CreateNewLine(layerNode));
        }

        public static XmlNode CreateNewConnection()
        {
            return CreateNewConnection(null, null);
        }

        /// <summary>
        /// A connection from one device or group to another; null ends are left unlinked (id 0).
        /// </summary>
        public static XmlNode CreateNewConnection(XmlNode fromNode, XmlNode toNode)
        {
            MapDocument doc = Module1.FindApplication().ActiveDocument;
            XmlNode layerNode = doc != null ? doc.FindDefaultGraphicLayer() : null;
            if (layerNode == null)
            {
                return null;
            }
            XmlNode connectionNode = doc.CreateNewConnection(layerNode, fromNode, toNode);
            MapPropertyView view = Module1.FindMainFrame().PropertyView;
            AddEntityTreeNode(layerNode, "Connections", connectionNode, (TreeNodeDescriptor)view.CreateMapConnectionTag(connectionNode), TreeNode_Consts.ConnectionNodeText);
            return connectionNode;
        }

        /// <summary>
        /// Adds a generic layer, with its tree node, to the active map.
        /// </summary>
        public static XmlNode CreateNewLayer()
        {
            MapDocument doc = Module1.FindApplication().ActiveDocument;
            if (doc == null)
            {
                return null;
            }
            return doc.CreateNewLayer(TreeNode_Consts.DefaultNewLayerText, XmlVal_Consts.LayerTypeGeneric);
        }

        /// <summary>
        /// Deletes the selected entities of the active map, asking first when confirm is true.
        /// </summary>
        public static void DeleteSelectedNodes(bool confirm)
        {
            MapDocument doc = Module1.FindApplication().ActiveDocument;
            if (doc != null)
            {
                doc.DeleteSelectedNodes(confirm);
            }
        }

        private static XmlNode AddLineTreeNode(XmlNode layerNode, XmlNode lineNode)
        {
            MapPropertyView view = Module1.FindMainFrame().PropertyView;
            AddEntityTreeNode(layerNode, "Lines", lineNode, (TreeNodeDescriptor)view.CreateMapLineTag(lineNode), TreeNode_Consts.LineNodeText);
            return lineNode;
        }

        /// <summary>
        /// Puts a tree node for a new entity under the category node of its layer and binds it,
        /// as the tree does for the entities of a loaded map. Without text the descriptor gives
        /// the entity's name.
        /// </summary>
        private static void AddEntityTreeNode(XmlNode layerNode, string categoryName, XmlNode entityNode, TreeNodeDescriptor tag, string text)
        {
            MapApplication app = Module1.FindApplication();
            TreeNode layerTreeNode = app.LookupTreeNodeByXmlNode(layerNode);
            TreeNode categoryNode = layerTreeNode != null ? layerTreeNode.Nodes[categoryName] : null;
            if (categoryNode != null)
            {
                TreeNode entityTreeNode = new TreeNode(text != null ? text : tag.GetXmlNodeText());
                entityTreeNode.Name = entityNode.Name;
                categoryNode.Nodes.Add(entityTreeNode);
                app.BindXmlNodeWithTreeNode(entityNode, entityTreeNode, tag);
            }
        }
        #endregion
    }
}
