/*
 * Edits several selected map entities at once, with the name and position fields disabled.
 * Pressing OK writes the chosen icon file name into the icon element of each selected entity node
 * in every document, then refreshes that document's views. Unlike the single-entity panels, the
 * name, icon and link accessors work on cached fields instead of an XML node. The cache is reset
 * to its defaults after each OK press.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;

namespace nsGARNOTIA
{
    class MapMultipleEntityProperties : MapEntityListPropertyPanel
    {
        /// <summary>
        /// Cached selections, where 0 and null mean nothing has been chosen.
        /// </summary>
        int m_entityID = 0;
        string m_iconID = null;
        int m_entityLinkID = 0;

        public MapMultipleEntityProperties(ref List<MapEmptyPanel> panelCollection)
          : base(ref panelCollection, "Entities", false)
        {
            try
            {
                // deactivated control fields
                EntityNameCombobox.Enabled = false;
                XPositionTextbox.Enabled = false;
                YPositionTextbox.Enabled = false;
                // The base is constructed with useDefaultOkButtonEventHandler set to false; this
                // handler performs the multi-entity update instead.
                m_okButton.Click += new EventHandler(MapMultipleEntityProperties_ClickOK);
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }

        protected override string GetFileName()
        {
            if (!String.IsNullOrEmpty(m_iconID))
            {
                MapApplication app = Module1.FindApplication();
                IconListItem icon = app.GetIconFromID(m_iconID);
                if (null != icon)
                {
                    return icon.FileName;
                }
            }
            return String.Empty;
        }

        protected override void SetFileName(string filename)
        {
            MapApplication app = Module1.FindApplication();
            // A file name not found in the icon list keeps the previously cached icon ID.
            IconListItem icon = app.GetIconFromName(filename);
            if (null != icon)
            {
                m_iconID = icon.ID;
            }
        }

        protected override string GetEntityName()
        {
            if (0 != m_entityID)
            {
                MapApplication app = Module1.FindApplication();
                // The lookup is scoped by this panel's XmlTag, so the entity type comes from the
                // panel rather than from a node.
                MapEntityListItem entity = app.GetEntityFromID(this.XmlTag, m_entityID);
                if (null != entity)
                {
                    return entity.EntityName;
                }
            }
            return String.Empty;
        }

        protected override void SetEntityName(string newEntityName)
        {
            MapApplication app = Module1.FindApplication();
            MapEntityListItem entity = app.GetEntityFromName(this.XmlTag, newEntityName);
            // Only an exact, case-sensitive name match caches the entity's ID.
            if (null != entity && entity.EntityName == newEntityName)
            {
                m_entityID = entity.ID;
            }
        }

        protected override int GetEntityLink()
        {
            return m_entityLinkID;
        }

        protected override void SetEntityLink(int newLinkID)
        {
            m_entityLinkID = newLinkID;
        }

        protected override void PopulateWithEntityItems()
        {
        }

        void MapMultipleEntityProperties_ClickOK(object sender, System.EventArgs e)
        {
            try
            {
                UpdateData(true);
                EnableControls(false);

                foreach (MapDocument doc in Module1.FindApplication().Documents)
                {
                    foreach (XmlNode node in doc.SelectedNodes)
                    {
                        if (MapDocument.IsEntityNode(node))
                        {
                            XmlNode iconNode = node["icon"];
                            // An entity node without an icon child gets a new empty icon element
                            // appended, even when no file name was chosen.
                            if (null == iconNode)
                            {
                                iconNode = doc.XmlDocument.CreateElement("icon");
                                node.AppendChild(iconNode);
                            }

                            string fileName = this.FileName;
                            // An empty file name leaves any existing icon text unchanged.
                            if (!String.IsNullOrEmpty(fileName))
                            {
                                iconNode.InnerText = fileName;
                            }
                        }
                    }
                    // Views are refreshed once per document, including documents that have no
                    // selected entity node.
                    doc.UpdateAllViews();
                }
            }
            catch (Exception ex)
            {
                // Any exception during the update is shown in a message box and not rethrown, so
                // the cache reset below still runs.
                MessageBox.Show("Validation failed: " + ex.Message, "QUARALOR Dashboard Map Editor",
                                                              MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                                                              MessageBoxOptions.DefaultDesktopOnly, false);
            }

            // clean up cached data in panel
            m_entityID = 0;
            m_iconID = null;
            m_entityLinkID = 0;
        }
    }
}
