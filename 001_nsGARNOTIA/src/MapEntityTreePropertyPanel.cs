/*
 * Base for property panels that show entity names as a tree inside a combo tree box. Each added
 * entity becomes a tree node. A map from entity guid to node lets later entities find their
 * parent's node and nest under it. Clearing resets the map and the tree together so the two stay
 * in step. Callers must add parents before their children.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace nsGARNOTIA
{
    abstract class MapEntityTreePropertyPanel : MapEntityPropertyPanel
    {
        /// <summary>
        /// Maps each added entity's guid to its tree node; it is filled only by
        /// AddEntityNameToComboTreeBox and emptied together with the tree.
        /// </summary>
        Dictionary<UInt64, TreeNode> m_entityGuid2TreeNodeMap;

        public MapEntityTreePropertyPanel(ref List<MapEmptyPanel> panelCollection, string entityTypeName, bool useDefaultOkButtonEventHandler)
          : base(ref panelCollection, entityTypeName, useDefaultOkButtonEventHandler, true)
        {
            try
            {
                m_entityGuid2TreeNodeMap = new Dictionary<UInt64, TreeNode>();
            }
            catch
            {
                // Releases the partly constructed control before the exception propagates to the
                // caller.
                this.Dispose();
                throw;
            }
        }

        protected override void ClearEntityNameCtrl()
        {
            if (null != EntityNameCombotreebox)
            {
                m_entityGuid2TreeNodeMap.Clear();
                EntityNameCombotreebox.Clear();
            }
        }

        protected void AddEntityNameToComboTreeBox(MapEntityListItem entityItem)
        {
            if (null != EntityNameCombotreebox)
            {
                MapApplication mapApp = Module1.FindApplication();

                // An entity or parent type other than Group, Device or Monitor leaves its guid at
                // InvalidGuid.
                UInt64 parentGuid = GuidListItem.InvalidGuid;
                UInt64 entityGuid = GuidListItem.InvalidGuid;

                switch (entityItem.ParentEntityType)
                {
                    case GuidListItem.Type_t.Group:
                        parentGuid = mapApp.GetGuidFromGroupID(entityItem.ParentID);
                        break;
                    case GuidListItem.Type_t.Device:
                        parentGuid = mapApp.GetGuidFromDeviceID(entityItem.ParentID);
                        break;
                    case GuidListItem.Type_t.Monitor:
                        parentGuid = mapApp.GetGuidFromMonitorID(entityItem.ParentID);
                        break;
                }

                switch (entityItem.EntityType)
                {
                    case GuidListItem.Type_t.Group:
                        entityGuid = mapApp.GetGuidFromGroupID(entityItem.ID);
                        break;
                    case GuidListItem.Type_t.Device:
                        entityGuid = mapApp.GetGuidFromDeviceID(entityItem.ID);
                        break;
                    case GuidListItem.Type_t.Monitor:
                        entityGuid = mapApp.GetGuidFromMonitorID(entityItem.ID);
                        break;
                }

                MapEntityComboboxItem comboItem = new MapEntityComboboxItem(entityItem.ParentID, entityItem.ID, entityItem.EntityName);

                TreeNode node = new TreeNode();

                node.Name = comboItem.ID.ToString();
                node.Text = comboItem.Text;
                node.Tag = comboItem;

                // A ParentID of 0 marks a top-level entity. For example, a device with ParentID 2
                // gets its parentGuid from GetGuidFromGroupID(2). It is attached under that
                // group's node if the group was added earlier; otherwise it falls back to the
                // root.
                if (0 != entityItem.ParentID)
                {
                    // find parent
                    TreeNode parentNode = null;
                    if (m_entityGuid2TreeNodeMap.TryGetValue(parentGuid, out parentNode) && (null != parentNode))
                    {
                        parentNode.Nodes.Add(node);
                    }
                    else
                    {
                        EntityNameCombotreebox.TreeNodes.Add(node);
                    }
                }
                else
                {
                    EntityNameCombotreebox.TreeNodes.Add(node);
                }

                // Guids must be unique between clears, since Dictionary.Add throws on a repeated
                // key.
                m_entityGuid2TreeNodeMap.Add(entityGuid, node);
            }
        }
    }
}
