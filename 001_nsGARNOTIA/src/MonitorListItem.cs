/*
 * Entity item for a monitor whose parent type is a device. ID holds the monitor id, and m_deviceID
 * holds a separate object id reached through SetObjectID and GetObjectID; SetMonitorID and
 * GetMonitorID simply use ID.
 */
namespace nsGARNOTIA {
    public class MonitorListItem : MapEntityListItem
    {
        private MonitorListItem()
        {
        }

        public static MonitorListItem Factory( int parentId, int deviceID, int monitorID, string monitorName )
        {
            MonitorListItem result = new MonitorListItem();
            result.ParentID = parentId;
            result.ID = monitorID;
            result.EntityName = monitorName;
            result.m_deviceID = deviceID;
            return result;
        }

        public void SetObjectID( int _id )
        {
            m_deviceID = _id;
        }

        public int GetObjectID()
        {
            return m_deviceID;
        }

        public void SetMonitorID( int _id )
        {
            ID = _id;
        }

        public int GetMonitorID()
        {
            return ID;
        }

        public string MonitorName
        {
            set { EntityName = value; }
            get { return EntityName; }
        }

        public override GuidListItem.Type_t ParentEntityType
        {
            get { return GuidListItem.Type_t.Device; }
        }

        /// <summary>
        /// There is no CopyFrom override, so Copy leaves this field unchanged.
        /// </summary>
        private int m_deviceID;
    }
}
