/*
 * Picture item for an icon that adds a UInt32 of QUARALORFlags bits to the file name and hash kept
 * by MapPictureListItem. Factory is the only way to build one and sets all three values, and
 * IconFlags.HasFlag can test the bits.
 */
using System;

namespace nsGARNOTIA {
    /// <summary>
    /// Icon item that also carries QUARALORFlags bits.
    /// </summary>
    public class IconListItem : MapPictureListItem {
        private IconListItem() {
            this.flags = 0;
        }

        public static IconListItem Factory(UInt32 flags,
            string filename, string hash ) {
            IconListItem result = new IconListItem();
            result.flags = flags;
            result.FileName = filename;
            result.Hash = hash;
            return result;
        }

        #region Public Properties
        public UInt32 Flags {
            set { this.flags = value; }
            get { return this.flags; }
        }
        #endregion

        /// <summary>
        /// Copies the flags only when the other item is also an IconListItem; for any other picture
        /// type nothing is copied, not even the file name or the hash.
        /// </summary>
        protected override void CopyFrom( MapPictureListItem other ) {
            if ( this != other ) {
                IconListItem otherIconListItem = other as IconListItem;
                if ( otherIconListItem != null ) {
                    base.CopyFrom( other );
                    UInt32 otherFlags = otherIconListItem.flags;
                    if ( flags != otherFlags ) {
                        flags = otherFlags;
                    }
                }
            }
        }

        #region Variables
        private UInt32 flags;
        #endregion
    }
}
