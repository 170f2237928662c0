/*
 * Builds and maintains a tree of open maps and keeps its multi-selection in step with the
 * selections held by the map documents. InitialDocumentUpdateHandler turns one document's XML into
 * nodes: a map node under the fixed "Maps" node, layer nodes under it, then category nodes
 * ("Devices"/"Groups" on ordinary layers, "Lines"/"Connections" on graphic ones) holding one node
 * per entity, each bound to its XML node and a property tag through the application.
 * SynchronizeSelection pushes the tree's selection into every document and refreshes their views,
 * while DocumentUpdateHandler pulls one document's selection back into the tree and ignores
 * updates this view sent itself. The mouse overrides decide through a shared flag whether a
 * selection change fires that push. Defining DEBUG here keeps the Debug.Assert in AddCategoryNode
 * compiled in under any build configuration.
 */
#define DEBUG

using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;

namespace nsGARNOTIA
{
    /// <summary>Tree view listing the open maps, their layers and the entities placed on them.</summary>
    public class MapTreeView : MultiSelectTreeview
    {
        /// <summary>
        /// The "/" node, the tree's only top-level node; it is created in InitializeComponent and
        /// stays null only until the constructor runs it.
        /// </summary>
        private TreeNode m_rootNode;
        /// <summary>
        /// Parent of every map node. CurrentMapNode identifies a map node solely by its parent
        /// being this node, so map nodes must be added directly beneath it.
        /// </summary>
        private TreeNode m_mapsNode;
        /// <summary>
        /// Decides whether OnAfterSelect pushes the tree selection into the documents. OnMouseDown
        /// sets it and OnMouseUp restores it to true.
        /// </summary>
        private bool m_doSynchronizeSelectionAfterSelect;

        /// <summary>Initializes a new instance of the <see cref="MapTreeView"/> class.</summary>
        public MapTreeView()
        {
            m_rootNode = null;
            m_mapsNode = null;
            m_doSynchronizeSelectionAfterSelect = true;
            // Runs after the fields are reset, so m_rootNode and m_mapsNode refer to the real
            // nodes once the constructor returns.
            InitializeComponent();
        }

        /// <summary>Selects and expands the tree node of the given map document.</summary>
        /// <param name="doc">The map document.</param>
        public void SelectMapNode(MapDocument doc)
        {
            MapApplication.Log(new object[] { "MapTreeView::SelectMapNode(MapDocument^ doc=\"", doc, "\")" });
            if (doc != null)
            {
                // Finds the map node by the XML root that InitialDocumentUpdateHandler bound to
                // it.
                TreeNode mapNode = Module1.FindApplication().LookupTreeNodeByXmlNode(doc.RootNode);
                // Assigned before the null check, so when no node is bound to the document the
                // selection is set to null.
                SelectedNode = mapNode;
                if (mapNode != null)
                {
                    // Collapsing the "Maps" node hides the other maps; EnsureVisible then
                    // re-expands the ancestors of this map node, so only this map ends up open.
                    MapsNode.Collapse();
                    mapNode.ExpandAll();
                    mapNode.EnsureVisible();
                }
            }
        }

        /// <summary>The root node of the tree.</summary>
        public TreeNode RootNode
        {
            get { return m_rootNode; }
        }

        /// <summary>The node holding all maps.</summary>
        public TreeNode MapsNode
        {
            get { return m_mapsNode; }
        }

        /// <summary>The map node containing the selected node, or null.</summary>
        public TreeNode CurrentMapNode
        {
            get
            {
                // Walks up from the selected node until it reaches a direct child of "Maps". For
                // example, a device node under Devices, under a layer, under a map, yields that
                // map node; selecting "/" or "Maps" yields null.
                TreeNode node = SelectedNode;
                while (node != null)
                {
                    if (node.Parent == m_mapsNode)
                    {
                        return node;
                    }
                    node = node.Parent;
                }
                return null;
            }
        }

        /// <summary>The layer node containing the selected node, or null.</summary>
        public TreeNode CurrentLayerNode
        {
            get
            {
                // With no map above the selection there can be no layer, so the walk is skipped.
                TreeNode mapNode = CurrentMapNode;
                if (mapNode != null)
                {
                    // Walks up to the direct child of the map node, which is the layer node.
                    // Selecting the map node itself yields null, because its parent is "Maps" and
                    // not the map node.
                    TreeNode node = SelectedNode;
                    while (node != null)
                    {
                        if (node.Parent == mapNode)
                        {
                            return node;
                        }
                        node = node.Parent;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Adds the complete subtree for a newly loaded document and binds every node it creates to
        /// its XML node and a property tag.
        /// </summary>
        internal void InitialDocumentUpdateHandler(MapDocument doc)
        {
            MapApplication.Log(new object[] { "void MapTreeView::InitialDocumentUpdateHandler(MapDocument^ doc=\"", doc, "\")" });
            MapApplication app = Module1.FindApplication();
            MapPropertyView propertyView = Module1.FindMainFrame().PropertyView;
            TreeNode mapsNode = MapsNode;

            XmlAttribute idAttribute = doc.RootNode.Attributes["id"];
            // The map node's Name holds this id. DocumentUpdateHandler later parses it as an int
            // to compare it with the document's ID; a missing attribute gives an empty string,
            // which parses to no number and is read there as 0.
            string mapId = idAttribute != null ? idAttribute.Value : string.Empty;

            TreeNode mapNode = new TreeNode(doc.Name);
            mapNode.Name = mapId;
            mapsNode.Nodes.Add(mapNode);
            XmlNode rootXml = doc.RootNode;
            object tag = propertyView.CreateMapBaseTag(rootXml);
            app.BindXmlNodeWithTreeNode(rootXml, mapNode, tag);

            // Only "layer" elements that carry a "name" attribute become layer nodes; any other
            // child is skipped with no node.
            foreach (XmlNode layerXml in rootXml.ChildNodes)
            {
                if (layerXml.Name != "layer")
                {
                    continue;
                }

                XmlAttribute nameAttribute = layerXml.Attributes["name"];
                string layerName = nameAttribute != null ? nameAttribute.Value : null;
                if (layerName == null)
                {
                    continue;
                }

                TreeNode layerNode = new TreeNode(layerName);
                // Every layer node has the same Name, "layer"; the displayed text comes from the
                // name attribute.
                layerNode.Name = "layer";
                tag = propertyView.CreateMapLayerTag(layerXml);
                mapNode.Nodes.Add(layerNode);
                app.BindXmlNodeWithTreeNode(layerXml, layerNode, tag);

                // Each "mapentities" element under a layer creates its own set of category nodes,
                // so a layer with two such elements gets two sets.
                foreach (XmlNode entitiesXml in layerXml.ChildNodes)
                {
                    if (entitiesXml.Name != "mapentities")
                    {
                        continue;
                    }

                    // The type is read from the layer element, not from the "mapentities" element.
                    XmlAttribute typeAttribute = layerXml.Attributes["type"];
                    bool isGraphicLayer = typeAttribute != null && typeAttribute.Value == "graphic";

                    // A graphic layer gets only "Lines" and "Connections"; any other layer gets
                    // only "Devices" and "Groups". In every case exactly one of these pairs
                    // exists, which the placement code below relies on.
                    TreeNode devicesNode = isGraphicLayer ? null : new TreeNode("Devices");
                    if (devicesNode != null)
                    {
                        devicesNode.Name = "Devices";
                        // Category tags are created from the whole XmlDocument, not from the layer
                        // element.
                        tag = propertyView.CreateDevicesNodeTag(doc.XmlDocument);
                        AddCategoryNode(app, propertyView, doc, layerNode, devicesNode, tag);
                    }

                    TreeNode groupsNode = isGraphicLayer ? null : new TreeNode("Groups");
                    if (groupsNode != null)
                    {
                        groupsNode.Name = "Groups";
                        tag = propertyView.CreateGroupsNodeTag(doc.XmlDocument);
                        AddCategoryNode(app, propertyView, doc, layerNode, groupsNode, tag);
                    }

                    TreeNode linesNode = isGraphicLayer ? new TreeNode("Lines") : null;
                    TreeNode connectionsNode = isGraphicLayer ? new TreeNode("Connections") : null;
                    // connectionsNode is non-null exactly when linesNode is, so this one check
                    // covers both nodes.
                    if (linesNode != null)
                    {
                        linesNode.Name = "Lines";
                        tag = propertyView.CreateLinesNodeTag(doc.XmlDocument);
                        AddCategoryNode(app, propertyView, doc, layerNode, linesNode, tag);

                        connectionsNode.Name = "Connections";
                        tag = propertyView.CreateConnectionsNodeTag(doc.XmlDocument);
                        AddCategoryNode(app, propertyView, doc, layerNode, connectionsNode, tag);
                    }

                    // Entities are dispatched by element name; elements with any other name get no
                    // node.
                    foreach (XmlNode entityXml in entitiesXml)
                    {
                        if (entityXml.Name == "inmobject")
                        {
                            XmlAttribute entityIdAttribute = entityXml.Attributes["inmid"];
                            string deviceText;
                            // The label comes from the inmid attribute: "42" with a known device
                            // gives that device's name, "42" with no such device gives <NO DEVICE
                            // WITH ID "42" FOUND!>, "abc" gives the malformed-id text, and a
                            // missing or empty attribute gives the no-id text.
                            if (entityIdAttribute != null && !string.IsNullOrEmpty(entityIdAttribute.Value))
                            {
                                int deviceId = 0;
                                if (int.TryParse(entityIdAttribute.Value, out deviceId))
                                {
                                    DeviceListItem device = app.GetDeviceFromID(deviceId);
                                    if (device != null)
                                    {
                                        deviceText = device.DeviceName;
                                    }
                                    else
                                    {
                                        deviceText = string.Format("<NO DEVICE WITH ID \"{0}\" FOUND!>", deviceId);
                                    }
                                }
                                else
                                {
                                    deviceText = string.Format("<MALFORMED DEVICE ID \"{0}\"!>", entityIdAttribute.Value);
                                }
                            }
                            else
                            {
                                deviceText = "<NO ID ATTRIBUTE FOUND!>";
                            }

                            TreeNode deviceNode = new TreeNode(deviceText);
                            deviceNode.Name = "inmobject";
                            tag = propertyView.CreateMapDeviceTag(entityXml);
                            if (devicesNode != null)
                            {
                                devicesNode.Nodes.Add(deviceNode);
                            }
                            else
                            {
                                // On a graphic layer there is no "Devices" node, so device
                                // entities are listed under "Lines".
                                linesNode.Nodes.Add(deviceNode);
                            }
                            app.BindXmlNodeWithTreeNode(entityXml, deviceNode, tag);
                        }
                        else if (entityXml.Name == "inmnetwork")
                        {
                            XmlAttribute entityIdAttribute = entityXml.Attributes["inmid"];
                            // Same labelling rules as for devices, looked up among groups instead.
                            string groupIdText = entityIdAttribute != null ? entityIdAttribute.Value : null;
                            string groupText;
                            if (!string.IsNullOrEmpty(groupIdText))
                            {
                                int groupId = 0;
                                if (int.TryParse(groupIdText, out groupId))
                                {
                                    GroupListItem group = app.GetGroupFromID(groupId);
                                    if (group != null)
                                    {
                                        groupText = group.GroupName;
                                    }
                                    else
                                    {
                                        groupText = string.Format("<NO GROUP WITH ID \"{0}\" FOUND!>", groupId);
                                    }
                                }
                                else
                                {
                                    groupText = string.Format("<MALFORMED GROUP ID \"{0}\"!>", groupIdText);
                                }
                            }
                            else
                            {
                                groupText = "<NO ID ATTRIBUTE FOUND!>";
                            }

                            TreeNode groupNode = new TreeNode(groupText);
                            groupNode.Name = "inmnetwork";
                            tag = propertyView.CreateMapGroupTag(entityXml);
                            if (groupsNode != null)
                            {
                                groupsNode.Nodes.Add(groupNode);
                            }
                            else
                            {
                                // On a graphic layer there is no "Groups" node, so group entities
                                // are listed under "Lines" as well.
                                linesNode.Nodes.Add(groupNode);
                            }
                            app.BindXmlNodeWithTreeNode(entityXml, groupNode, tag);
                        }
                        else if (entityXml.Name == "lineprimitive")
                        {
                            TreeNode lineNode = new TreeNode("Line");
                            lineNode.Name = "lineprimitive";
                            tag = propertyView.CreateMapLineTag(entityXml);
                            // On a non-graphic layer there is no "Lines" node, so lines are listed
                            // under "Devices".
                            if (linesNode != null)
                            {
                                linesNode.Nodes.Add(lineNode);
                            }
                            else
                            {
                                devicesNode.Nodes.Add(lineNode);
                            }
                            app.BindXmlNodeWithTreeNode(entityXml, lineNode, tag);
                        }
                        else if (entityXml.Name == "connection")
                        {
                            TreeNode connectionNode = new TreeNode("Connection");
                            connectionNode.Name = "connection";
                            tag = propertyView.CreateMapConnectionTag(entityXml);
                            // On a non-graphic layer there is no "Connections" node, so
                            // connections are listed under "Devices".
                            if (connectionsNode != null)
                            {
                                connectionsNode.Nodes.Add(connectionNode);
                            }
                            else
                            {
                                devicesNode.Nodes.Add(connectionNode);
                            }
                            app.BindXmlNodeWithTreeNode(entityXml, connectionNode, tag);
                        }
                    }
                }
            }
        }

        /// <summary>Adds a category node below a layer node and binds it to the document.</summary>
        private static void AddCategoryNode(MapApplication app, MapPropertyView propertyView, MapDocument doc, TreeNode layerNode, TreeNode categoryNode, object tag)
        {
            // Category nodes are bound to the whole XmlDocument rather than to an element, and
            // through BindTreeNode rather than BindXmlNodeWithTreeNode.
            layerNode.Nodes.Add(categoryNode);
            app.BindTreeNode(doc.XmlDocument, categoryNode, tag);
            // Checks that the binding stored this very tag object; == on object compares
            // references.
            Debug.Assert(app.LookupTagByTreeNode(categoryNode) == tag);
            // The property view's indexer supplies the context menu for the category node.
            categoryNode.ContextMenuStrip = propertyView[categoryNode];
        }

        /// <summary>
        /// Rebuilds the tree selection from one document's selection and refreshes the labels of
        /// the selected entity nodes.
        /// </summary>
        internal void DocumentUpdateHandler(MapTreeView sender, MapDocument doc)
        {
            MapApplication.Log(new object[] { "void MapTreeView::DocumentUpdateHandler(MapTreeView^ sender=\"", sender, "\", MapDocument^ doc=\"", doc, "\")" });
            // When the sender is this view, the change came from this tree and its selection
            // already matches, so nothing is rebuilt.
            if (sender == this)
            {
                return;
            }

            MapApplication app = Module1.FindApplication();
            List<XmlNode> documentSelection = doc.SelectedNodes;
            List<TreeNode> newSelection = new List<TreeNode>();

            foreach (XmlNode xmlNode in documentSelection)
            {
                // Selected XML nodes that have no bound tree node are skipped and add nothing to
                // the selection.
                TreeNode treeNode = app.LookupTreeNodeByXmlNode(xmlNode);
                if (treeNode == null)
                {
                    continue;
                }
                newSelection.Add(treeNode);
                if (MapDocument.IsEntityNode(xmlNode))
                {
                    XmlAttribute entityIdAttribute = xmlNode.Attributes["inmid"];
                    if (entityIdAttribute != null)
                    {
                        int entityId = 0;
                        // A non-numeric inmid leaves the node's text unchanged.
                        if (int.TryParse(entityIdAttribute.Value, out entityId))
                        {
                            MapEntityListItem entity = app.GetEntityFromID(xmlNode.Name, entityId);
                            // An entity that cannot be found gets a placeholder label.
                            if (entity != null)
                            {
                                treeNode.Text = entity.EntityName;
                            }
                            else
                            {
                                treeNode.Text = string.Format("<NO ENTITY WITH ID \"{0}\" FOUND!>", entityId);
                            }
                        }
                    }
                }
            }

            // Keeps entity nodes selected in other maps, so an update from one document does not
            // drop selections held in the rest. Selected layer or map nodes, and this document's
            // own entity nodes, are dropped unless they appeared in the document selection above.
            foreach (TreeNode selectedNode in SelectedNodes)
            {
                TreeNode parentNode = selectedNode.Parent;
                if (parentNode == null)
                {
                    continue;
                }
                if (parentNode.Name == "Devices" || parentNode.Name == "Groups" || parentNode.Name == "Connections" || parentNode.Name == "Lines")
                {
                    // An entity node sits under a category, under a layer, under a map, so three
                    // Parent steps reach the map node.
                    TreeNode mapNode = parentNode.Parent.Parent;
                    int mapId = 0;
                    // A map Name that is not a number is treated as map 0.
                    if (!int.TryParse(mapNode.Name, out mapId))
                    {
                        mapId = 0;
                    }
                    if (mapId != doc.ID)
                    {
                        newSelection.Add(selectedNode);
                    }
                }
            }

            // Replaces the whole selection at once with the document's nodes plus the ones kept
            // from other maps.
            SelectedNodes = newSelection;
            if (SelectedNode != null)
            {
                SelectedNode.EnsureVisible();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            MapApplication.Log(new object[] { "void MapTreeView::OnMouseDown(System::Windows::Forms::MouseEventArgs^ e=\"", e, "\")" });
            // A plain press with no modifier keys turns off synchronization for the AfterSelect
            // events raised during the click; a Ctrl or Shift press leaves it on.
            m_doSynchronizeSelectionAfterSelect = Control.ModifierKeys != Keys.None;
            base.OnMouseDown(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            MapApplication.Log(new object[] { "void MapTreeView::OnMouseClick(System::Windows::Forms::MouseEventArgs^ e=\"", e, "\")" });
            base.OnMouseClick(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            MapApplication.Log(new object[] { "void MapTreeView::OnMouseUp(System::Windows::Forms::MouseEventArgs^ e=\"", e, "\")" });
            // Turns synchronization back on, so selection changes after the click, such as those
            // from the keyboard, are pushed again.
            m_doSynchronizeSelectionAfterSelect = true;
            base.OnMouseUp(e);
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            MapApplication.Log(new object[] { "void MapTreeView::OnNodeMouseClick(System::Windows::Forms::TreeNodeMouseClickEventArgs^ e=\"", e, "\")" });
            base.OnNodeMouseClick(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            MapApplication.Log(new object[] { "void MapTreeView::OnAfterSelect(System::Windows::Forms::TreeViewEventArgs^ e=\"", e, "\")" });
            base.OnAfterSelect(e);
            // Pushes the tree selection into the documents (false selects that direction) only
            // when the flag allows it.
            if (m_doSynchronizeSelectionAfterSelect)
            {
                SynchronizeSelection(false);
            }
        }

        /// <summary>
        /// Builds the fixed skeleton: "/" at the top, "Maps" under it, both expanded, with "Maps"
        /// selected.
        /// </summary>
        private void InitializeComponent()
        {
            ShowRootLines = true;
            m_rootNode = new TreeNode("/");
            m_rootNode.Name = "rootNode";
            Nodes.Add(m_rootNode);
            m_mapsNode = new TreeNode("Maps");
            m_mapsNode.Name = "mapsNode";
            m_rootNode.Nodes.Add(m_mapsNode);
            m_rootNode.Expand();
            m_mapsNode.Expand();
            SelectedNode = m_mapsNode;
        }

        /// <summary>
        /// With true, the tree selection is rebuilt as the union of every document's selection.
        /// With false, the tree selection is written into the documents, the active document is
        /// chosen, and views are refreshed.
        /// </summary>
        private void SynchronizeSelection(bool fetchDocumentSelection)
        {
            MapApplication.Log(new object[] { "void MapTreeView::SynchronizeSelection(bool fetchDocumentSelection=\"", fetchDocumentSelection, "\")" });
            MapApplication app = Module1.FindApplication();
            // Without an application there are no documents to sync with, so the call does
            // nothing.
            if (app == null)
            {
                return;
            }

            if (fetchDocumentSelection)
            {
                // Tree nodes come from all open documents, not only the active one.
                List<TreeNode> newSelection = new List<TreeNode>();
                foreach (MapDocument document in app.Documents)
                {
                    foreach (XmlNode xmlNode in document.SelectedNodes)
                    {
                        TreeNode treeNode = app.LookupTreeNodeByXmlNode(xmlNode);
                        if (treeNode != null)
                        {
                            newSelection.Add(treeNode);
                        }
                    }
                }
                SelectedNodes = newSelection;
            }
            else
            {
                List<MapDocument> documents = app.Documents;
                // Every document's selection is cleared first, so only nodes still selected in the
                // tree remain selected afterwards.
                foreach (MapDocument document in documents)
                {
                    document.SelectedNodes.Clear();
                }

                foreach (TreeNode treeNode in SelectedNodes)
                {
                    // Each selected tree node's XML node goes to the document the indexer maps it
                    // to; nodes that map to no document are skipped.
                    XmlNode xmlNode = app.LookupXmlNodeByTreeNode(treeNode);
                    MapDocument document = app[xmlNode];
                    if (document != null)
                    {
                        document.SelectedNodes.Add(xmlNode);
                    }
                }

                // Only a single selected node changes the active document; a multi-selection
                // leaves it as it was.
                if (SelectedNodes.Count == 1)
                {
                    XmlNode xmlNode = app.LookupXmlNodeByTreeNode(SelectedNode);
                    MapDocument document = app[xmlNode];
                    if (document != null && document != app.ActiveDocument)
                    {
                        app.ActiveDocument = document;
                    }
                }

                // Documents other than the active one are refreshed first, and the active document
                // follows last. This view is passed as the sender, so DocumentUpdateHandler
                // returns early for it.
                foreach (MapDocument document in documents)
                {
                    if (document != app.ActiveDocument)
                    {
                        document.UpdateAllViews(this);
                    }
                }

                if (app.ActiveDocument != null)
                {
                    app.ActiveDocument.UpdateAllViews(this);
                }
                else
                {
                    // With no active document there are no views to notify, so the property page
                    // is refreshed directly.
                    Module1.FindMainFrame().PropertyView.UpdatePropertyPage();
                }
            }
        }
    }
}
