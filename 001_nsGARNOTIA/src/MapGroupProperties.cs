/*
 * Binds a group's properties panel to its XML node. The inmid attribute holds the group ID, which
 * is read back as the group's name and written when a matching group name is chosen. The link
 * lives in the networklink attribute. Populating adds every group to both the name tree and the
 * link list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace nsGARNOTIA
{
    internal class MapGroupProperties : MapEntityTreePropertyPanel
    {
        public MapGroupProperties(ref List<MapEmptyPanel> panelCollection)
            : base(ref panelCollection, "Group", true)
        {
            // nothing else to do
        }
 
        public string GroupName
        {
            get { return this.EntityName; }
            set { this.EntityName = value; }
        }
        
        protected override string GetEntityName()
        {
            if (null != XmlNode)
            {
                int groupID = 0;
                XmlAttribute inmIDAttribute = XmlNode.Attributes["inmid"];
                // A missing or non-numeric inmid yields an empty name rather than an error.
                if (inmIDAttribute != null && int.TryParse(inmIDAttribute.Value, out groupID))
                {
                    MapApplication app = Module1.FindApplication();
                    // For example, inmid="7" returns group 7's name, or an empty string when no
                    // such group exists.
                    GroupListItem group = app.GetGroupFromID(groupID);
                    if (null != group)
                    {
                        return group.EntityName;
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
                GroupListItem group = app.GetGroupFromName(newEntityName);
                // The exact, case-sensitive name comparison guards the write; a name that finds no
                // group leaves inmid as it was.
                if (null != group && group.EntityName == newEntityName)
                {
                    XmlAttribute inmIDAttribute = XmlNode.Attributes["inmid"];
                    inmIDAttribute.Value = group.ID.ToString();
                }
            }
        }

        protected override int GetEntityLink()
        {
            return GetEntityLink("networklink");
        }

        protected override void SetEntityLink(int newLinkID)
        {
            SetEntityLink("networklink", newLinkID);
        }

        protected override void PopulateWithEntityItems()
        {
            MapApplication app = Module1.FindApplication();

            ClearEntityNameComboBox();
            ClearEntityLinkComboBox();

            // Groups are added in the order GetGroupIDs returns them, so a subgroup reached before
            // its parent is placed at the tree root instead of under its parent.
            int[] groupIDs = app.GetGroupIDs();
            for (int indexGroup = 0; indexGroup < groupIDs.Length; indexGroup++)
            {
                int groupID = groupIDs[indexGroup];
                GroupListItem group = app.GetGroupFromID(groupID);
                AddEntityNameToComboTreeBox(group);
                AddEntityLinkToComboBox(groupID, group.EntityName);
            }
        }

    }
}
