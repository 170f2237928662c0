/*
 * Entity item for a gateway whose parent type is a group, built only through Factory; GatewayName
 * is another name for EntityName. It adds no fields and has no CopyFrom override, so Copy
 * transfers only the id and the name.
 */
namespace nsGARNOTIA {
    public class GatewayListItem : MapEntityListItem
    {
        private GatewayListItem()
        {
        }

        public static GatewayListItem Factory( int parentId, int id, string gatewayName )
        {
            GatewayListItem result = new GatewayListItem();
            result.ParentID = parentId;
            result.ID = id;
            result.EntityName = gatewayName;
            return result;
        }

        public string GatewayName
        {
            set { EntityName = value; }
            get { return EntityName; }
        }

        public override GuidListItem.Type_t ParentEntityType
        {
            get { return GuidListItem.Type_t.Group; }
        }
    }
}
