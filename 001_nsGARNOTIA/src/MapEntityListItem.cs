/*
 * Abstract base for map entities such as devices, groups, gateways and monitors. It holds an id, a
 * name, a parent id, a parent guid and an optional link to a GuidListItem. Guid and EntityType
 * both read through that link: Guid falls back to InvalidGuid when no link is set, while
 * EntityType throws. Copy calls the virtual CopyFrom, which subclasses extend with their own
 * fields after calling the base version.
 */
namespace nsGARNOTIA {
    public abstract class MapEntityListItem
    {
        public MapEntityListItem()
        {
            m_guidListItem = null;
            m_parentId = 0;
            m_parentGuid = GuidListItem.InvalidGuid;
            m_id = 0;
            m_entityName = null;
        }

        /// <summary>
        /// Public entry point that dispatches to the most derived CopyFrom.
        /// </summary>
        public void Copy( MapEntityListItem other )
        {
            CopyFrom( other );
        }

        /// <summary>
        /// Returns null until a name is assigned.
        /// </summary>
        override public string ToString()
        {
            return m_entityName;
        }

        public string StrID()
        {
            return m_id.ToString();
        }

        public GuidListItem GuidItem
        {
            set { m_guidListItem = value; }
            get { return m_guidListItem; }
        }

        public int ParentID
        {
            set { m_parentId = value; }
            get { return m_parentId; }
        }

        public ulong ParentGuid
        {
            set { m_parentGuid = value; }
            get { return m_parentGuid; }
        }

        public int ID
        {
            set { m_id = value; }
            get { return m_id; }
        }

        /// <summary>
        /// An item with no link reports 0 (InvalidGuid) instead of throwing.
        /// </summary>
        public ulong Guid
        {
            get
            {
                GuidListItem gli = m_guidListItem;
                return ( gli != null ) ? gli.Guid : GuidListItem.InvalidGuid;
            }
        }

        public string EntityName
        {
            set { m_entityName = value; }
            get { return m_entityName; }
        }

        /// <summary>
        /// Callers must assign GuidItem before reading this, or it throws.
        /// </summary>
        public GuidListItem.Type_t EntityType
        {
            get
            {
                GuidListItem gli = m_guidListItem;
                if ( gli == null ) throw new System.Exception( "MapEntityListItem::GuidListItem is not assigned!" );
                return gli.Type;
            }
        }

        public abstract GuidListItem.Type_t ParentEntityType
        {
            get;
        }

        /// <summary>
        /// The reference comparison makes copying onto itself a no-op, and a null argument throws
        /// when other.m_id is read. Only the id and the name are copied; the parent id, parent guid
        /// and GuidItem keep their values.
        /// </summary>
        virtual protected void CopyFrom( MapEntityListItem other )
        {
            if ( this != other )
            {
                // Just do a shallow copy
                int otherId = other.m_id;
                if ( m_id != otherId )
                {
                    m_id = otherId;
                }
                if ( m_entityName != other.m_entityName )
                {
                    m_entityName = other.m_entityName;
                }
            }
        }

        private GuidListItem m_guidListItem;
        private int m_parentId;
        private ulong m_parentGuid;
        private int m_id;
        private string m_entityName;
    }
}
