/*
 * Edits the monitor assignment of a map connection. A connection is an XML element whose
 * startpoint and endpoint positions refer, by internal id, to the map entities it joins. The panel
 * builds a groupbox holding a device list and a monitor list. Loading reads both endpoints, turns
 * each entity's inmid into a device ID, and fills the lists through PopulateWithMapEntities, so
 * only those two devices and their monitors are offered. Saving writes the chosen IDs back into
 * the monitor element's inmid attribute in "object;monitor" form. XmlNode must be set before
 * loading, and committing a device choice refills the lists while keeping the pending selections.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;

namespace nsGARNOTIA
{
    class MapConnectionProperties : MapOptionsPanel
    {
        /// <summary>
        /// Starts at 256 by 256; MapConnectionProperties_SizeChanged later stretches it to fill the
        /// parent above the OK button.
        /// </summary>
        GroupBox             m_mapPropertiesGroupbox;
        Label             m_monitorLabel;
        /// <summary>
        /// Holds MapEntityComboboxItem entries. After a refill with a document, index 0 is the "No
        /// monitor selected" item with ID 0, followed by the connection's end devices.
        /// </summary>
        ComboBox         m_deviceCombobox;
        /// <summary>
        /// Lists only monitors that belong to the device chosen in m_deviceCombobox, and only when
        /// that device is one of the connection's two ends.
        /// </summary>
        ComboBox         m_monitorCombobox;

        #region methods

        /// <summary>
        /// From selects the connection's "startpoint" element; every other value, To included,
        /// selects "endpoint".
        /// </summary>
        public enum LineDirection : int
        {
            LineDirection_To = 1,
            LineDirection_From = 0,
        };
        
        public MapConnectionProperties(ref List<MapEmptyPanel> panelCollection)
            : base(panelCollection)
        {
            // Set only after the last step succeeds. If any step throws, the finally block
            // disposes the partly built panel and the exception still propagates, because nothing
            // catches it.
            bool panelBuilt = false;
            try
            {
                Name = "MapConnectionProperties";
                Text = "Connection properties";

                /*
                 * Map Properties:
                 */
                m_mapPropertiesGroupbox = new System.Windows.Forms.GroupBox();
                int y;

                m_mapPropertiesGroupbox.Location = new System.Drawing.Point((Margin.Left)
                    , (Margin.Top));
                m_mapPropertiesGroupbox.Size = new System.Drawing.Size(256, 256);
                m_mapPropertiesGroupbox.Name = "groupBox1";
                m_mapPropertiesGroupbox.Text = "Connection properties";
                Controls.Add(m_mapPropertiesGroupbox);

                // Controls are stacked by a running y. The first row starts below the groupbox
                // caption (font height plus top margin), and each later row starts below the one
                // before.
                y = m_mapPropertiesGroupbox.Font.Height + m_mapPropertiesGroupbox.Margin.Top;
                m_monitorLabel = new System.Windows.Forms.Label();
                m_monitorLabel.Location = new System.Drawing.Point(8, y);
                m_monitorLabel.AutoSize = true;
                m_monitorLabel.Name = "label1";
                m_monitorLabel.Text = "Monitor:";
                m_mapPropertiesGroupbox.Controls.Add(m_monitorLabel);

                // The device combobox sits one label height plus margin below the label; the
                // monitor combobox follows directly below it with no extra gap.
                y = m_monitorLabel.Height + m_mapPropertiesGroupbox.Margin.Top + y;
                m_deviceCombobox = new System.Windows.Forms.ComboBox();
                m_deviceCombobox.Location = new System.Drawing.Point(8, y);
                m_deviceCombobox.AutoSize = true;
                m_deviceCombobox.Size = new System.Drawing.Size(64, 24);
                m_deviceCombobox.Name = "combobox1";
                m_deviceCombobox.Text = "";
                m_deviceCombobox.DropDownStyle = ComboBoxStyle.DropDownList;
                // Both comboboxes share one handler, which tells them apart by sender.
                m_deviceCombobox.SelectionChangeCommitted += new EventHandler(MapConnectionProperties_SelectionChangeCommitted);
                m_mapPropertiesGroupbox.Controls.Add(m_deviceCombobox);

                y = m_deviceCombobox.Height + y;
                m_monitorCombobox = new System.Windows.Forms.ComboBox();
                m_monitorCombobox.Location = new System.Drawing.Point(8, y);
                m_monitorCombobox.AutoSize = true;
                m_monitorCombobox.Size = new System.Drawing.Size(64, 24);
                m_monitorCombobox.Name = "combobox2";
                m_monitorCombobox.Text = "";
                m_monitorCombobox.DropDownStyle = ComboBoxStyle.DropDownList;
                m_monitorCombobox.SelectionChangeCommitted += new EventHandler(MapConnectionProperties_SelectionChangeCommitted);
                m_mapPropertiesGroupbox.Controls.Add(m_monitorCombobox);

                /*
                 * event handlers used
                 */

                SizeChanged += new EventHandler(MapConnectionProperties_SizeChanged);
                m_okButton.Click += new EventHandler(MapConnectionProperties_ClickOK);
                m_cancelButton.Click += new EventHandler(MapConnectionProperties_ClickCancel);
                // Registers MapConnectionProperties_UpdateData on the base panel's update
                // delegate. Its bool argument chooses between saving the comboboxes into XmlNode
                // (true) and loading them from it (false).
                m_updateDataDelegate += new UpdateDataDelegate(MapConnectionProperties_UpdateData);

                // The panel starts with its controls disabled. A committed combobox selection
                // enables them, and OK or Cancel disables them again.
                EnableControls(false);

                panelBuilt = true;
            }
            finally
            {
                if (!panelBuilt)
                {
                    Dispose(true);
                }
            }
        }

        /// <summary>
        /// Follows XmlNode to startpoint or endpoint, then to position, reads the position's
        /// numeric id attribute and resolves it in the active document. Returns null when XmlNode,
        /// either element or the attribute is missing, when the id is not an integer, or when the
        /// found node is not an entity node.
        /// </summary>
        public XmlNode GetEntityNode(LineDirection direction)
        {
            if (XmlNode != null)
            {
                String key = (direction == LineDirection.LineDirection_From) ?
                    "startpoint" : "endpoint";
                XmlNode pointNode = XmlNode[key];
                if (pointNode != null)
                {
                    XmlNode positionNode = pointNode["position"];
                    if (positionNode != null)
                    {
                        XmlAttribute idAttribute = positionNode.Attributes["id"];
                        if (idAttribute != null)
                        {
                            MapDocument doc = Module1.FindApplication().ActiveDocument;
                            int id = 0;
                            if (int.TryParse(idAttribute.Value, out id))
                            {
                                XmlNode entityNode = doc.FindEntityByInternalID(id);
                                if (entityNode != null && MapDocument.IsEntityNode(entityNode))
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

        /// <summary>
        /// Points one end of the connection at entityNode by copying the entity's id attribute into
        /// that end's position element, then removes the position's x and y, so the end is given by
        /// reference alone. Nothing changes when XmlNode or entityNode is null, when the entity has
        /// no id, or when the startpoint/endpoint or position element is missing; those elements
        /// are never created here.
        /// </summary>
        public void SetEntityNode(LineDirection direction, XmlNode entityNode)
        {
            if (XmlNode != null && entityNode != null)
            {
                MapDocument doc = Module1.FindApplication().ActiveDocument;
                XmlAttribute internalIdAttribute = entityNode.Attributes["id"];
                if (internalIdAttribute != null)
                {
                    String id = internalIdAttribute.Value;
                    String key = (direction == LineDirection.LineDirection_From) ?
                        "startpoint" : "endpoint";
                    XmlNode pointNode = XmlNode[key];
                    if (pointNode != null)
                    {
                        XmlNode positionNode = pointNode["position"];
                        if (positionNode != null)
                        {
                            XmlAttribute idAttribute = positionNode.Attributes["id"];
                            if (idAttribute != null)
                            {
                                idAttribute.Value = id;
                            }
                            else
                            {
                                // The new attribute is created from the active document's
                                // XmlDocument before it is appended.
                                idAttribute = doc.XmlDocument.CreateAttribute("id");
                                idAttribute.Value = id;
                                positionNode.Attributes.Append(idAttribute);
                            }
                            positionNode.Attributes.RemoveNamedItem("x");
                            positionNode.Attributes.RemoveNamedItem("y");
                        }
                    }
                }
            }
        }

        public int CurrentObject {
            get 
            {
                if (XmlNode != null)
                {
                    XmlNode monitorNode = XmlNode["monitor"];
                    if (null == monitorNode)
                    {
                        return 0;
                    }
                    int separatorIndex = 0;
                    XmlAttribute inmidAttribute = monitorNode.Attributes["inmid"];
                    if (inmidAttribute != null)
                    {
                        string value = inmidAttribute.Value;
                        separatorIndex = value.IndexOf(";");
                        if (separatorIndex != -1)
                        {
                            return int.Parse(value.Substring(0, separatorIndex));
                        }
                    }
                }
                return 0;
            }

            set
            {
                if (XmlNode != null)
                {
                    XmlNode monitorNode = XmlNode["monitor"];
                    if (null == monitorNode)
                    {
                        monitorNode = XmlNode.OwnerDocument.CreateElement("monitor");
                        XmlNode.AppendChild(monitorNode);
                    }
                    XmlAttribute inmidAttribute = monitorNode.Attributes["inmid"];
                    // On a new attribute, CurrentMonitor is read before the attribute is appended,
                    // so it returns 0 and a first write of 9 gives "9;0"; the rewrite below then
                    // keeps that value.
                    if (inmidAttribute == null)
                    {
                        inmidAttribute = XmlNode.OwnerDocument.CreateAttribute("inmid");
                        inmidAttribute.Value = string.Format("{0};{1}", value, CurrentMonitor);
                        monitorNode.Attributes.Append(inmidAttribute);
                    }
                    int separatorIndex;
                    String inmid = inmidAttribute.Value;
                    separatorIndex = inmid.IndexOf(";");
                    // Keeps the monitor part and replaces the object part: setting 9 on "7;12"
                    // gives "9;12". A value with no semicolon is left unchanged.
                    if (separatorIndex != -1)
                    {
                        String strMonitorValue = inmid.Substring(separatorIndex + 1);
                        inmidAttribute.Value = string.Format("{0};{1}", value, strMonitorValue);
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of CurrentObject for the part after the semicolon; for "7;12" the getter returns
        /// 12, and a non-integer tail makes int.Parse throw.
        /// </summary>
        public int CurrentMonitor
        {
            get
            {
                if (XmlNode != null)
                {
                    XmlNode monitorNode = XmlNode["monitor"];
                    if (null == monitorNode)
                    {
                        return 0;
                    }
                    int separatorIndex = 0;
                    XmlAttribute inmidAttribute = monitorNode.Attributes["inmid"];
                    if (inmidAttribute != null)
                    {
                        String value = inmidAttribute.Value;
                        separatorIndex = value.IndexOf(";");
                        if (separatorIndex != -1)
                        {
                            return int.Parse(value.Substring(separatorIndex + 1));
                        }
                    }
                }
                return 0;
            }

            set
            {
                if (XmlNode != null)
                {
                    XmlNode monitorNode = XmlNode["monitor"];
                    if (null == monitorNode)
                    {
                        monitorNode = XmlNode.OwnerDocument.CreateElement("monitor");
                        XmlNode.AppendChild(monitorNode);
                    }
                    XmlAttribute inmidAttribute = monitorNode.Attributes["inmid"];
                    if (inmidAttribute == null)
                    {
                        inmidAttribute = XmlNode.OwnerDocument.CreateAttribute("inmid");
                        // Here CurrentObject finds the monitor element without the new attribute
                        // and returns 0, so a first write of 12 gives "0;12".
                        inmidAttribute.Value = string.Format("{0};{1}", CurrentObject, value);
                        monitorNode.Attributes.Append(inmidAttribute);
                    }
                    int separatorIndex;
                    String inmid = inmidAttribute.Value;
                    separatorIndex = inmid.IndexOf(";");
                    // Keeps the object part: setting 15 on "7;12" gives "7;15".
                    if (separatorIndex != -1)
                    {
                        String strObjectValue = inmid.Substring(0, separatorIndex);
                        inmidAttribute.Value = string.Format("{0};{1}", strObjectValue, value);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the same path as GetEntityNode but returns the raw id without looking it up. 0
        /// means no entity, both when the path is incomplete and when the id is not an integer.
        /// </summary>
        public int GetEntityID(LineDirection direction)
        {
            if (XmlNode != null)
            {
                String key = (direction == LineDirection.LineDirection_From) ?
                    "startpoint" : "endpoint";
                XmlNode pointNode = XmlNode[key];
                if (pointNode != null)
                {
                    XmlNode positionNode = pointNode["position"];
                    if (positionNode != null)
                    {
                        XmlAttribute idAttribute = positionNode.Attributes["id"];
                        if (idAttribute != null)
                        {
                            int id = 0;
                            if (int.TryParse(idAttribute.Value, out id))
                            {
                                return id;
                            }
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// IndexerName exposes this indexer under the name EntityName instead of the default Item.
        /// It returns the display name of the entity at the given end, or an empty string when that
        /// end has no id, the id finds no entity node, or the entity's inmid does not parse.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("EntityName")]
        public String this[LineDirection direction]
        {
            get
            {
                int id = this.GetEntityID(direction);
                if (0 != id)
                {
                    MapApplication app = Module1.FindApplication();
                    XmlNode entityNode = app.ActiveDocument.FindEntityByInternalID(id);
                    if (entityNode != null && MapDocument.IsEntityNode(entityNode))
                    {
                        XmlAttribute inmidAttribute = entityNode.Attributes["inmid"];
                        int inmid = 0;
                        if (int.TryParse(inmidAttribute.Value, out inmid))
                        {
                            // The entity node's element name is passed as the entity kind together
                            // with its inmid, so the lookup depends on both.
                            MapEntityListItem entity = app.GetEntityFromID(entityNode.Name, inmid);
                            if (entity != null)
                            {
                                return entity.EntityName;
                            }
                        }
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Refills both lists. Devices are limited to those at either end of the connection
        /// (fromDeviceID, toDeviceID), and monitors to those of the selected device. With
        /// keepSelection, the selections currently in the comboboxes win over the values stored in
        /// XML, so a choice the user has not yet saved survives the refill.
        /// </summary>
        void PopulateWithMapEntities(
            MapDocument doc, int fromDeviceID, int toDeviceID, bool keepSelection)
        {
            int i;
            int index;
            MapApplication app;
            // The stored XML values are the defaults. With keepSelection, they are overridden by
            // whatever MapEntityComboboxItem is currently chosen in each combobox.
            int objectId = CurrentObject;
            int monitorId = CurrentMonitor;
            if (keepSelection)
            {
                MapEntityComboboxItem selectedObject =  
                    m_deviceCombobox.SelectedItem as MapEntityComboboxItem;
                if (selectedObject != null)
                {
                    objectId = selectedObject.ID;
                }
                MapEntityComboboxItem selectedMonitor =  
                    m_monitorCombobox.SelectedItem as MapEntityComboboxItem;
                if (selectedMonitor != null)
                {
                    monitorId = selectedMonitor.ID;
                }
            }
            // Both lists are cleared even when doc is null, which leaves them empty.
            m_deviceCombobox.Items.Clear();
            m_monitorCombobox.Items.Clear();
            if (doc != null)
            {
                app = Module1.FindApplication();
                // Index 0 is the "no selection" entry with ID 0, so saving with it chosen writes 0
                // as the object.
                m_deviceCombobox.Items.Add(new MapEntityComboboxItem(0, "No monitor selected"));
                bool bObjectFound = false;
                int[] objectIds = app.GetDeviceIDs();
                for (i = 0; i < objectIds.Length; ++i)
                {
                    int currObjectId = objectIds[i];
                    DeviceListItem device = app.GetDeviceFromID(currObjectId);
                    // Only devices at either end of the connection are added, in the order
                    // GetDeviceIDs returns them.
                    if (currObjectId == fromDeviceID || currObjectId == toDeviceID)
                    {
                        MapEntityComboboxItem item = 
                            new MapEntityComboboxItem(device.ID, device.DeviceName);
                        int itemIndex = m_deviceCombobox.Items.Add(item);
                        if (currObjectId == objectId)
                        {
                            bObjectFound = true;
                            m_deviceCombobox.SelectedIndex = itemIndex;
                        }
                    }
                }
                // When objectId matches neither end, the "No monitor selected" entry at index 0 is
                // chosen.
                if (!bObjectFound)
                {
                    if (m_deviceCombobox.Items.Count != 0)
                    {
                        m_deviceCombobox.SelectedIndex = 0;
                    }
                }
                bool bMonitorFound = false;
                int[] monitorIds = app.GetMonitorIDs();
                for (i = 0; i < monitorIds.Length; ++i)
                {
                    int currMonitorId = monitorIds[i];
                    MonitorListItem monitor = app.GetMonitorFromID(currMonitorId);
                    // A monitor is listed only when its object is one of the two ends and is also
                    // objectId. Example: with ends 5 and 7 and objectId 7, only monitors whose
                    // GetObjectID() is 7 appear.
                    if (monitor.GetObjectID() == fromDeviceID || monitor.GetObjectID() == toDeviceID)
                    {
                        MapEntityComboboxItem item = 
                            new MapEntityComboboxItem(monitor.ID , monitor.MonitorName);
                        if (monitor.GetObjectID() == objectId)
                        {
                            index = m_monitorCombobox.Items.Add(item);

                            // The monitor is selected when GetMonitorID() equals monitorId;
                            // otherwise the fallback below applies.
                            if (monitor.GetMonitorID() == monitorId)
                            {
                                m_monitorCombobox.SelectedIndex = index;
                                bMonitorFound = true;
                            }
                        }
                    }
                }
                // With no match, the first listed monitor is chosen, so a non-empty list never
                // shows an empty selection after a refill.
                if (!bMonitorFound)
                {
                    if (0 != m_monitorCombobox.Items.Count)
                    {
                        m_monitorCombobox.SelectedIndex = 0;
                    }
                }
            }
        }

        #endregion

        #region event handlers

        internal void MapConnectionProperties_UpdateData(bool saveAndValidate)
        {
            if (saveAndValidate)
            {
                int objectID = 0;
                int monitorID = 0;
                int selected = m_deviceCombobox.SelectedIndex;
                if (-1 != selected)
                {
                    MapEntityComboboxItem item = 
                        m_deviceCombobox.Items[selected] as MapEntityComboboxItem;
                    objectID = (item == null) ? 0 : item.ID;
                }
                selected = m_monitorCombobox.SelectedIndex;
                if (-1 != selected)
                {
                    MapEntityComboboxItem item = 
                        m_monitorCombobox.Items[selected] as MapEntityComboboxItem;
                    monitorID = (item == null) ? 0 : item.ID;
                }
                // CurrentObject is written first; on a new attribute its setter makes "7;0", and
                // the CurrentMonitor write then gives "7;12".
                CurrentObject = objectID;
                CurrentMonitor = monitorID;
            }
            else
            {
                MapDocument doc = Module1.FindApplication().ActiveDocument;
                int fromEntityID = this.GetEntityID(LineDirection.LineDirection_From);
                int toEntityID = this.GetEntityID(LineDirection.LineDirection_To);
                // The endpoint ids resolve to entity nodes whose inmid is parsed as the device ID,
                // and int.Parse throws if an inmid is not an integer. When either end has no
                // entity node, the lists are left as they were.
                XmlNode fromEntityNode = doc.FindEntityByInternalID(fromEntityID);
                XmlNode toEntityNode = doc.FindEntityByInternalID(toEntityID);
                if (fromEntityNode != null && toEntityNode != null) {
                    XmlAttribute fromInmidAttribute = fromEntityNode.Attributes["inmid"];
                    XmlAttribute toInmidAttribute = toEntityNode.Attributes["inmid"];
                    int fromDeviceID = int.Parse(fromInmidAttribute.Value);
                    int toDeviceID = int.Parse(toInmidAttribute.Value);
                    // keepSelection is false, so the stored XML values decide the selections.
                    PopulateWithMapEntities(doc, fromDeviceID, toDeviceID, false);
                }
            }
        }

        /// <summary>
        /// Doubling the groupbox's X and Y offsets (the &lt;&lt; 1) leaves the same margin on both
        /// sides. The height also subtracts the OK button and m_margin so the button row fits
        /// below. For a 300-pixel-wide parent and X of 3, the groupbox is 294 wide, and the
        /// comboboxes at Left 8 get 294 - 16 - 8 = 270.
        /// </summary>
        void MapConnectionProperties_SizeChanged(Object sender, EventArgs e)
        {
            PositionSelectionButtons();

            int newWidth = Parent.Width - (m_mapPropertiesGroupbox.Location.X << 1);
            int newHeight = Parent.Height - (m_mapPropertiesGroupbox.Location.Y << 1)
                - (m_okButton.Size.Height) - (m_margin.Height);
            m_mapPropertiesGroupbox.Size = new System.Drawing.Size(newWidth, newHeight);

            int innerWidth = newWidth - (m_deviceCombobox.Location.X << 1);

            m_deviceCombobox.Width = innerWidth - (
                m_deviceCombobox.Left);
            m_monitorCombobox.Width = innerWidth - (
                 m_monitorCombobox.Left);

        }

        /// <summary>
        /// Any committed choice in either combobox enables the controls. Only a device change
        /// refills the lists, with keepSelection true, so the monitor list follows the new device
        /// while XML stays untouched until OK.
        /// </summary>
        void MapConnectionProperties_SelectionChangeCommitted(object sender, EventArgs e)
        {
            MapDocument doc = Module1.FindApplication().ActiveDocument;
            ComboBox target = sender as ComboBox;
            if (target != null)
            {
                this.EnableControls(true);
                if (target == m_deviceCombobox)
                {
                    int fromEntityID = this.GetEntityID(LineDirection.LineDirection_From);
                    int toEntityID = this.GetEntityID(LineDirection.LineDirection_To);
                    XmlNode fromEntityNode = doc.FindEntityByInternalID(fromEntityID);
                    XmlNode toEntityNode = doc.FindEntityByInternalID(toEntityID);
                    if (fromEntityNode != null && toEntityNode != null) {
                        XmlAttribute fromInmidAttribute = fromEntityNode.Attributes["inmid"];
                        XmlAttribute toInmidAttribute = toEntityNode.Attributes["inmid"];
                        int fromDeviceID = int.Parse(fromInmidAttribute.Value);
                        int toDeviceID = int.Parse(toInmidAttribute.Value);
                        PopulateWithMapEntities(doc, fromDeviceID, toDeviceID, true);
                    }
                }
            }
        }

        /// <summary>
        /// UpdateData(true) runs first. If saving throws, EnableControls(false) and the view
        /// refresh are skipped, the controls stay enabled, and the error is shown in a message box.
        /// </summary>
        void MapConnectionProperties_ClickOK(Object sender, EventArgs e)
        {
            try
            {
                UpdateData(true);
                EnableControls(false);
                Module1.FindApplication()[XmlNode].UpdateAllViews();
            }
            catch (Exception exp)
            {
                MessageBox.Show(
                    "Validation failed: " + exp.Message,
                    "QUARALOR Dashboard Map Editor",
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Hand,
                     MessageBoxDefaultButton.Button1, 
                     MessageBoxOptions.DefaultDesktopOnly, 
                     false);
                return;
            }
        }

        void MapConnectionProperties_ClickCancel(Object sender, EventArgs e)
        {
            // Reloading with UpdateData(false) discards any unsaved combobox choices before the
            // controls are disabled.
            this.UpdateData(false);
            EnableControls(false);
        }

        #endregion
       
    }
}
