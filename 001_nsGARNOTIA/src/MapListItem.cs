/*
 * Map entry identified only by an int id and built through Factory. StrID and ToString both return
 * the id in decimal, and Copy takes the id from another item. CopyFrom is not virtual, so a
 * derived class cannot extend the copy.
 */
namespace nsGARNOTIA {
    public class MapListItem
    {
        private MapListItem()
        {
            m_id = 0;
        }

        public static MapListItem Factory( int id )
        {
            MapListItem result = new MapListItem();
            result.m_id = id;
            return result;
        }

        public void Copy( MapListItem other )
        {
            CopyFrom( other );
        }

        public string StrID()
        {
            return m_id.ToString();
        }

        public int ID
        {
            set { m_id = value; }
            get { return m_id; }
        }

        public override string ToString()
        {
            return m_id.ToString();
        }

        protected void CopyFrom( MapListItem other )
        {
            if ( this != other )
            {
                // Just do a shallow copy
                int otherId = other.m_id;
                if ( m_id != otherId )
                {
                    m_id = otherId;
                }
            }
        }

        private int m_id;
    }
}
