/*
 * Binds a device's properties panel to its XML node. The inmid attribute holds the device ID,
 * which is resolved through the application's device list to a name. Choosing a name writes the
 * matching device's ID back into inmid. The link is kept in the objectlink attribute through the
 * base panel's helpers. Populating fills the name tree with every group and then every device, and
 * fills the link list with devices only.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;

namespace nsGARNOTIA
{
    class MapDeviceProperties : MapEntityTreePropertyPanel
    {
        public MapDeviceProperties(ref List<MapEmptyPanel> panelCollection)
          : base(ref panelCollection, "Device", true)
        {
            // nothing else to do
        }
 
        public string DeviceName
        {
            get { return this.EntityName; }
            set { this.EntityName = value; }
        }

        protected override string GetEntityName()
        {
            // Returns empty when no node is bound or inmid is missing or not a number.
            if (null != XmlNode)
            {
                int deviceID = 0;
                XmlAttribute inmIDAttribute = XmlNode.Attributes["inmid"];
                if (inmIDAttribute != null && int.TryParse(inmIDAttribute.Value, out deviceID))
                {
                    // For example, inmid="42" looks up device 42 and returns its name; an ID with
                    // no matching device also yields an empty string.
                    MapApplication app = Module1.FindApplication();
                    DeviceListItem device = app.GetDeviceFromID(deviceID);
                    if (null != device)
                    {
                        return device.EntityName;
                    }
                }
            }
            return String.Empty;
        }

        protected override void SetEntityName(string newEntityName)
        {
            if (null != XmlNode)
            {
                MapApplication app = Module1.FindApplication();
                DeviceListItem device = app.GetDeviceFromName(newEntityName);
                // Only an exact, case-sensitive match with the returned device's name writes its
                // ID into inmid; a name that finds no device leaves the attribute unchanged.
                if (null != device && device.EntityName == newEntityName)
                {
                    XmlAttribute inmIDAttribute = XmlNode.Attributes["inmid"];
                    inmIDAttribute.Value = device.ID.ToString();
                }
            }
        }

        protected override int GetEntityLink()
        {
            return GetEntityLink("objectlink");
        }

        protected override void SetEntityLink(int newLinkID)
        {
            SetEntityLink("objectlink", newLinkID);
        }

        protected override void PopulateWithEntityItems()
        {
            MapApplication app = Module1.FindApplication();

            ClearEntityNameComboBox();
            ClearEntityLinkComboBox();

            // Groups go in first so that each device's parent group node already exists when the
            // device is added, letting the device be nested under it.
            int[] groupIDs = app.GetGroupIDs();
            for (int indexGroup = 0; indexGroup < groupIDs.Length; indexGroup++)
            {
                int groupID = groupIDs[indexGroup];
                GroupListItem group = app.GetGroupFromID(groupID);
                AddEntityNameToComboTreeBox(group);
            }

            int[] deviceIDs = app.GetDeviceIDs();
            for (int deviceIndex = 0; deviceIndex < deviceIDs.Length; deviceIndex++)
            {
                int deviceID = deviceIDs[deviceIndex];
                DeviceListItem device = app.GetDeviceFromID(deviceID);
                AddEntityNameToComboTreeBox(device);
                // Only devices are offered as link targets, each keyed by its device ID.
                AddEntityLinkToComboBox(deviceID, device.EntityName);
            }
        }

    }
}
