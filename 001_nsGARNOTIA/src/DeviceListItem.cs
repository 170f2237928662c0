/*
 * Entity item for a device whose parent type is a group; it adds an operator-group id and a group
 * id to the base id, parent id and name. Factory is the only way to build one and fills every
 * field, and DeviceName is another name for EntityName. CopyFrom extends the base copy with the
 * two extra ids.
 */
namespace nsGARNOTIA {
    public class DeviceListItem : MapEntityListItem
    {
        /// <summary>
        /// Private, so instances can only come from Factory.
        /// </summary>
        private DeviceListItem()
        {
            m_operatorGroupId = 0;
            m_groupId = 0;
        }

        public static DeviceListItem Factory( int parentId, int id, int operatorGroupId, int groupId, string deviceName )
        {
            DeviceListItem result = new DeviceListItem();
            result.ParentID = parentId;
            result.ID = id;
            result.m_operatorGroupId = operatorGroupId;
            result.m_groupId = groupId;
            result.EntityName = deviceName;
            return result;
        }

        public int OperatorGroupID
        {
            set { m_operatorGroupId = value; }
            get { return m_operatorGroupId; }
        }

        public int GroupID
        {
            set { m_groupId = value; }
            get { return m_groupId; }
        }

        public string DeviceName
        {
            set { EntityName = value; }
            get { return EntityName; }
        }

        public override GuidListItem.Type_t ParentEntityType
        {
            get { return GuidListItem.Type_t.Group; }
        }

        /// <summary>
        /// Copies only from another DeviceListItem; any other subtype is ignored entirely, base
        /// fields included. ParentID, ParentGuid and GuidItem are not copied, because the base copy
        /// covers only the id and the name.
        /// </summary>
        override protected void CopyFrom( MapEntityListItem other )
        {
            if ( this != other )
            {
                DeviceListItem otherDeviceListItem = other as DeviceListItem;
                if ( otherDeviceListItem != null )
                {
                    base.CopyFrom( other );
                    int otherOperatorGroupId = otherDeviceListItem.m_operatorGroupId;
                    if ( m_operatorGroupId != otherOperatorGroupId )
                    {
                        m_operatorGroupId = otherOperatorGroupId;
                    }
                    int otherGroupId = otherDeviceListItem.m_groupId;
                    if ( m_groupId != otherGroupId )
                    {
                        m_groupId = otherGroupId;
                    }
                }
            }
        }

        private int m_operatorGroupId;
        private int m_groupId;
    }
}
