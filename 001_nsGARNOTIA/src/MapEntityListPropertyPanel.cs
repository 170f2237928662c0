/*
 * Base for property panels that list entity names in a flat combo box rather than a tree. Clearing
 * empties the items, and adding wraps an ID and name in a combo item. Both do nothing when the
 * combo box is absent.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace nsGARNOTIA
{
    abstract class MapEntityListPropertyPanel : MapEntityPropertyPanel
    {
        public MapEntityListPropertyPanel(ref List<MapEmptyPanel> panelCollection, string entityTypeName, bool useDefaultOkButtonEventHandler)
          : base(ref panelCollection, entityTypeName, useDefaultOkButtonEventHandler, false)
        { }

        protected override void ClearEntityNameCtrl()
        {
            if (null != EntityNameCombobox)
            {
                EntityNameCombobox.Items.Clear();
            }
        }

        protected void AddEntityNameToComboBox(int entityID, string entityName)
        {
            MapEntityComboboxItem comboItem = new MapEntityComboboxItem(entityID, entityName);
            if (null != EntityNameCombobox)
            {
                EntityNameCombobox.Items.Add(comboItem);
            }
        }
    }
}
