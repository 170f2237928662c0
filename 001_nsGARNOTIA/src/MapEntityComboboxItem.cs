/*
 * Holds the items shown in the map-instance combo boxes: each item carries a numeric id, an
 * optional parent id and display text. ToString returns the text, which is what a WinForms
 * ComboBox shows for each item. EntityTypeName_Consts supplies fixed entity-type label strings
 * alongside it.
 */
using System;
using System.Windows.Forms;

namespace nsGARNOTIA
{
    /******************************************************
     * EntityTypeComboboxItem on Map.Instances
     * ***************************************************/
    class MapEntityComboboxItem
    {
        private int m_parentId;
        private int m_id;
        private string m_text;

        public MapEntityComboboxItem(int parentId, int id, string text)
        {
            this.m_parentId = parentId;
            this.m_id = id;
            this.m_text = text;
        }

        /// <summary>
        /// Parent id defaults to 0 when only an id and text are given.
        /// </summary>
        public MapEntityComboboxItem(int id, string text)
        {
            this.m_parentId = 0;
            this.m_id = id;
            this.m_text = text;
        }

        /// <summary>
        /// With this constructor the text is null, so ToString also returns null until Text is set.
        /// </summary>
        public MapEntityComboboxItem()
        {
            this.m_parentId = 0;
            this.m_id = 0;
            this.m_text = null;
        }

        public int ParentID
        {
            get { return m_parentId; }
            set { m_parentId = value; }
        }
        public int ID
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        public override string ToString()
        {
            return m_text;
        }
    }

    // Entity Type "names"
    class EntityTypeName_Consts
    {
        public const string MultipleEntities = "Entities";
        public const string Device = "Device";
        public const string Group = "Group";
    }
}
