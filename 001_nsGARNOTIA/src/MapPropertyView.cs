/*
 * Describes what each node of the map tree stands for: an optional options panel, an optional
 * context menu, the XML element behind it and the text to show. Selecting a node calls
 * UpdatePropertyPage. For element nodes, this hands the element to the matching panel, loads it
 * with UpdateData(false) and then shows it with PanelSelected. The category nodes for devices,
 * groups, lines and connections only show a shared empty panel. Context menu items forward to
 * static MapPropertyView methods that create entities or delete the selected nodes, and nodes
 * without an element fall back to a null XmlNode and empty text.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace nsGARNOTIA
{
    /// <summary>
    /// Base for the tree node descriptors. Either member may be null, since the three constructors
    /// let a subclass supply a panel, a menu or both.
    /// </summary>
    abstract class TreeNodeDescriptor
    {
        MapOptionsPanel m_propPage;
        ContextMenuStrip m_menu;

        public TreeNodeDescriptor(MapOptionsPanel propPage, ContextMenuStrip menu)
        {
            m_propPage = propPage;
            m_menu = menu;
        }

        public TreeNodeDescriptor(ContextMenuStrip menu)
        {
            m_propPage = null;
            m_menu = menu;
        }
        public TreeNodeDescriptor(MapOptionsPanel propPage)
        {
            m_propPage = propPage;
            m_menu = null;
        }

        public MapOptionsPanel PropertyPage
        {
            get { 
                return m_propPage; 
            }
        }

        public ContextMenuStrip ContextMenuStrip
        {
            get { 
                return m_menu;
            }
        }


        /// <summary>
        /// Does nothing by default; overrides load and show their panel when the node is selected.
        /// </summary>
        public virtual void UpdatePropertyPage()
        {
        }

        /// <summary>
        /// Default for nodes not backed by an XML element; subclasses with an element return it.
        /// </summary>
        public virtual XmlNode GetXmlNode()
        {
            return null; 
        }

        /// <summary>
        /// Default text for nodes that supply no name of their own.
        /// </summary>
        public virtual String GetXmlNodeText()
        {
            return string.Empty;
        }
    }


    class MapBaseTreeNodeDesc : TreeNodeDescriptor
    {
        XmlNode m_xmlNode;
        public MapBaseTreeNodeDesc(MapBaseProperties propPage, XmlNode xmlNode)
            : base(propPage)
        {
            m_xmlNode = xmlNode;
        }

        public XmlNode XmlNode
        {
            get { return m_xmlNode; }
        }

        /// <summary>
        /// XmlNode is assigned before UpdateData(false) so the load reads this node's data, and
        /// PanelSelected comes last so the panel is shown already filled. The cast cannot fail,
        /// because the constructor only accepts a MapBaseProperties.
        /// </summary>
        public override void UpdatePropertyPage()
        {
            MapBaseProperties properties = (MapBaseProperties)PropertyPage;
            properties.XmlNode = XmlNode;
            properties.UpdateData(false);
            properties.PanelSelected();
        }

        public override XmlNode GetXmlNode()
        {
            return this.XmlNode;
        }

        /// <summary>
        /// The name is the text of the child element "name".
        /// </summary>
        public override String GetXmlNodeText()
        {
            XmlNode node = XmlNode;
            if (node != null)
            {
                XmlElement nameNode = node["name"];
                if (nameNode != null)
                {
                    return nameNode.InnerText;
                }
            }
            return string.Empty;
        }
    }

    class MapLayerTreeNodeDesc : TreeNodeDescriptor
    {
        XmlNode m_xmlNode;
        public MapLayerTreeNodeDesc(MapLayerProperties propPage, XmlNode xmlNode)
            : base(propPage)
        {
            m_xmlNode = xmlNode;
        }

        public XmlNode XmlNode
        {
            get { return m_xmlNode; }
        }

        public override void UpdatePropertyPage()
        {
            MapLayerProperties properties = (MapLayerProperties)PropertyPage;
            properties.XmlNode = XmlNode;
            properties.UpdateData(false);
            properties.PanelSelected();
        }

        public override XmlNode GetXmlNode()
        {
            return this.XmlNode;
        }

        /// <summary>
        /// Layer names come from the name attribute, unlike MapBaseTreeNodeDesc, which reads a name
        /// child element. The result is empty when the node or the attribute is missing.
        /// </summary>
        public override String GetXmlNodeText()
        {
            XmlNode node = XmlNode;
            if (node != null)
            {
                XmlAttribute nameAttribute = node.Attributes["name"];
                if (nameAttribute != null)
                {
                    return nameAttribute.Value;
                }
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// Category node for devices. It creates its own context menu with one create item and shows
    /// the shared empty panel when selected.
    /// </summary>
    internal class DevicesNodeDecriptor : TreeNodeDescriptor
    {
        MapEmptyPanel m_emptyPanel;
        XmlDocument m_xmlDoc;
        public DevicesNodeDecriptor(MapEmptyPanel emptyPanel, XmlDocument xmlDoc)
            : base(new ContextMenuStrip())
        {
            m_emptyPanel = emptyPanel;
            m_xmlDoc = xmlDoc;
            // The handler only calls the static MapPropertyView.CreateNewDevice, so it does not
            // depend on this node's state.
            ContextMenuStrip.Items.Add(MenuItem_Consts.CreateDevice, null, DevicesNodeDecriptor_NewEventHandler);
        }

        public override void UpdatePropertyPage()
        {
            m_emptyPanel.PanelSelected();
        }

        void DevicesNodeDecriptor_NewEventHandler(Object sender, EventArgs e)
        {
            MapPropertyView.CreateNewDevice();
        }
    }

    /// <summary>
    /// Device node: pairs a device element with MapDeviceProperties and a context menu holding a
    /// Delete item.
    /// </summary>
    class MapDeviceTreeNodeDesc : TreeNodeDescriptor
    {
        XmlNode m_xmlNode;

        public MapDeviceTreeNodeDesc(MapDeviceProperties propPage, XmlNode xmlNode)
            : base(propPage, new ContextMenuStrip())
        {
            m_xmlNode = xmlNode;
            ContextMenuStrip.Items.Add("Delete", null, MapDeviceTreeNodeDesc_DeleteEventHandler);
        }

        public XmlNode XmlNode
        {
            get { 
                return m_xmlNode; 
            }
        }

        public override void UpdatePropertyPage()
        {
            MapDeviceProperties properties = (MapDeviceProperties)PropertyPage;
            properties.XmlNode = XmlNode;
            properties.UpdateData(false);
            properties.PanelSelected();
        }

        public override XmlNode GetXmlNode()
        {
            return this.XmlNode;
        }

        /// <summary>
        /// The shown name comes from the application's device list, looked up by the element's
        /// inmid. It is empty when the attribute is missing or non-numeric, or when no device has
        /// that ID.
        /// </summary>
        public override String GetXmlNodeText()
        {
            XmlNode node = XmlNode;
            if (node != null)
            {
                XmlAttribute inmidAttribute = node.Attributes["inmid"];
                if (inmidAttribute != null)
                {
                    int id = 0;
                    if (int.TryParse(inmidAttribute.Value, out id))
                    {
                        DeviceListItem device = Module1.FindApplication().GetDeviceFromID(id);
                        if (device != null)
                        {
                            return device.EntityName;
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Deletes whatever nodes are selected in the view, which need not be only this node.
        /// </summary>
        void MapDeviceTreeNodeDesc_DeleteEventHandler(Object sender, EventArgs e)
        {
            MapPropertyView.DeleteSelectedNodes(true);
        }

    }

    /// <summary>
    /// Category node for groups, built like the device category but with a create-group item.
    /// </summary>
    internal class GroupsNodeDecriptor : TreeNodeDescriptor
    {
        MapEmptyPanel m_emptyPanel;
        XmlDocument m_xmlDoc;
        public GroupsNodeDecriptor(MapEmptyPanel emptyPanel, XmlDocument xmlDoc)
            : base(new ContextMenuStrip())
        {
            m_emptyPanel = emptyPanel;
            m_xmlDoc = xmlDoc;
            ContextMenuStrip.Items.Add(MenuItem_Consts.CreateGroup, null, GroupsNodeDecriptor_NewEventHandler);
        }

        public override void UpdatePropertyPage()
        {
            m_emptyPanel.PanelSelected();
        }

        void GroupsNodeDecriptor_NewEventHandler(Object sender, EventArgs e)
        {
            MapPropertyView.CreateNewGroup();
        }
    }

    /// <summary>
    /// Group node: pairs a group element with MapGroupProperties and a Delete menu item, like the
    /// device node.
    /// </summary>
    class MapGroupTreeNodeDesc : TreeNodeDescriptor
    {
        XmlNode m_xmlNode;
        public MapGroupTreeNodeDesc(MapGroupProperties propPage, XmlNode xmlNode)
            : base(propPage, new ContextMenuStrip())
        {
            m_xmlNode = xmlNode;
            ContextMenuStrip.Items.Add("Delete", null, MapGroupTreeNodeDesc_DeleteEventHandler);
        }
        public XmlNode XmlNode
        {
            get { return m_xmlNode; }
        }

        public override void UpdatePropertyPage()
        {
            MapGroupProperties properties = (MapGroupProperties)PropertyPage;
            properties.XmlNode = XmlNode;
            properties.UpdateData(false);
            properties.PanelSelected();
        }

        public override XmlNode GetXmlNode()
        {
            return this.XmlNode;
        }

        /// <summary>
        /// Same lookup as for devices, but through the application's group list; it is empty on a
        /// missing or non-numeric inmid or an unknown group.
        /// </summary>
        public override String GetXmlNodeText()
        {
            XmlNode node = XmlNode;
            if (node != null)
            {
                XmlAttribute inmidAttribute = node.Attributes["inmid"];
                if (inmidAttribute != null)
                {
                    int id = 0;
                    if (int.TryParse(inmidAttribute.Value, out id))
                    {
                        GroupListItem group = Module1.FindApplication().GetGroupFromID(id);
                        if (group != null)
                        {
                            return group.EntityName;
                        }
                    }
                }
            }
            return string.Empty;
        }

        void MapGroupTreeNodeDesc_DeleteEventHandler(Object sender, EventArgs e)
        {
            MapPropertyView.DeleteSelectedNodes(true);
        }

    }
    internal class LinesNodeDecriptor : TreeNodeDescriptor
    {
        MapEmptyPanel m_emptyPanel;
        XmlDocument m_xmlDoc;
        public LinesNodeDecriptor(MapEmptyPanel emptyPanel, XmlDocument xmlDoc)
            : base(new ContextMenuStrip())
        {
            m_emptyPanel = emptyPanel;
            m_xmlDoc = xmlDoc;
            ContextMenuStrip.Items.Add(MenuItem_Consts.CreateLine, null, LinesNodeDecriptor_NewEventHandler);
        }

        public override void UpdatePropertyPage()
        {
            m_emptyPanel.PanelSelected();
        }

        void LinesNodeDecriptor_NewEventHandler(Object sender, EventArgs e)
        {
            MapPropertyView.CreateNewLine();
        }
    }
    /// <summary>
    /// Category node for connections. Unlike the other categories, its menu label is a literal
    /// rather than a MenuItem_Consts value.
    /// </summary>
    internal class ConnectionsNodeDecriptor : TreeNodeDescriptor
    {
        MapEmptyPanel m_emptyPanel;
        XmlDocument m_xmlDoc;
        public ConnectionsNodeDecriptor(MapEmptyPanel emptyPanel, XmlDocument xmlDoc)
            : base(new ContextMenuStrip())
        {
            m_emptyPanel = emptyPanel;
            m_xmlDoc = xmlDoc;
            ContextMenuStrip.Items.Add("Create connection", null, ConnectionsNodeDecriptor_NewEventHandler);
        }

        public override void UpdatePropertyPage()
        {
            m_emptyPanel.PanelSelected();
        }


        void ConnectionsNodeDecriptor_NewEventHandler(Object sender, EventArgs e)
        {
            MapPropertyView.CreateNewConnection();
        }
    }

    /// <summary>
    /// Line node: has a panel but no context menu, and keeps the base GetXmlNodeText, so its text
    /// is empty.
    /// </summary>
    class MapLineTreeNodeDesc : TreeNodeDescriptor
    {
        XmlNode m_xmlNode;
        public MapLineTreeNodeDesc(MapLineProperties propPage, XmlNode xmlNode)
            : base(propPage)
        {
            m_xmlNode = xmlNode;
        }

        public XmlNode XmlNode
        {
            get { 
                return m_xmlNode; 
            }
        }

        public override void UpdatePropertyPage()
        {
            MapLineProperties properties = (MapLineProperties)PropertyPage;
            properties.XmlNode = XmlNode;
                properties.UpdateData(false);
            properties.PanelSelected();
        }

        public override XmlNode GetXmlNode()
        {
            return this.XmlNode;
        }
    }

    /// <summary>
    /// Connection node: like the line node, it has no menu and empty text. Setting XmlNode before
    /// UpdateData(false) matters here, because MapConnectionProperties reads the connection's start
    /// and end points from XmlNode when it loads.
    /// </summary>
    class MapConnectionTreeNodeDesc : TreeNodeDescriptor
    {
        XmlNode m_xmlNode;
        public MapConnectionTreeNodeDesc(MapConnectionProperties propPage, XmlNode xmlNode)
            : base(propPage)
        {
            m_xmlNode = xmlNode;
        }

        public XmlNode XmlNode
        {
            get { return m_xmlNode; }
        }

        public override void UpdatePropertyPage()
        {
            MapConnectionProperties properties = (MapConnectionProperties)PropertyPage;
            properties.XmlNode = XmlNode;
            properties.UpdateData(false);
            properties.PanelSelected();
        }

        public override XmlNode GetXmlNode()
        {
            return this.XmlNode;
        }
    }
    /// <summary>
    /// Stands for a selection of several entities. It has no XML node of its own, so
    /// UpdatePropertyPage only reloads and shows MapMultipleEntityProperties.
    /// </summary>
    class MapMultipleEntityTreeNodeDesc : TreeNodeDescriptor
    {
        public MapMultipleEntityTreeNodeDesc(MapMultipleEntityProperties propPage)
            : base(propPage)
        {
        }

        public override void UpdatePropertyPage()
        {
            MapMultipleEntityProperties properties = (MapMultipleEntityProperties)PropertyPage;
            properties.UpdateData(false);
            properties.PanelSelected();
        }
    }


}
