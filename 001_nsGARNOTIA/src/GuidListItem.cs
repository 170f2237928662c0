/*
 * Pairs an entity type and id with a process-wide guid taken from a static counter that starts at
 * 1, so InvalidGuid (0) is never issued while the counter stays in range. Every constructed
 * instance gets a new value, even when the type and id repeat.
 */
namespace nsGARNOTIA {
    public class GuidListItem
    {
        public enum Type_t : int
        {
            Device  = 1,
            Monitor = 2,
            Group   = 0
        }

        public static readonly ulong InvalidGuid = 0;
        private static ulong NextGuid = 1;

        private Type_t m_type;
        private int m_id;
        private ulong m_guid;

        public GuidListItem( Type_t _type, int _id )
        {
            m_type = _type;
            m_id = _id;
            m_guid = NextGuid++;
        }

        public Type_t Type
        {
            get { return m_type; }
        }

        public int ID
        {
            get { return m_id; }
        }

        public ulong Guid
        {
            get { return m_guid; }
        }
    };
}
