/*
 * Entity item for a group whose parent type is also a group, built only through Factory; GroupName
 * is another name for EntityName.
 */
namespace nsGARNOTIA {
    public class GroupListItem : MapEntityListItem
    {
        private GroupListItem()
        {
        }
        public static GroupListItem Factory( int parentId, int id, string groupName )
        {
            GroupListItem result = new GroupListItem();
            result.ParentID = parentId;
            result.ID = id;
            result.EntityName = groupName;
            return result;
        }

        public string GroupName
        {
            set { EntityName = value; }
            get { return EntityName; }
        }

        public override GuidListItem.Type_t ParentEntityType
        {
            get { return GuidListItem.Type_t.Group; }
        }

        /// <summary>
        /// Unlike the base copy, this also takes ParentID from the other group. A non-group
        /// argument is ignored entirely, and ParentGuid and GuidItem are left untouched.
        /// </summary>
        override protected void CopyFrom( MapEntityListItem other )
        {
            if ( this != other )
            {
                GroupListItem otherGroupListItem = other as GroupListItem;
                if ( otherGroupListItem != null )
                {
                    base.CopyFrom( other );
                    if ( ParentID != otherGroupListItem.ParentID)
                    {
                        ParentID = otherGroupListItem.ParentID;
                    }
                }
            }
        }
    }
}
