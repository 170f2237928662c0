/*
 * Abstract base for pictures identified by file name, with a hash kept beside it. ID is another
 * name for FileName, and StrID and ToString return it, which is null until set. Copy calls the
 * virtual CopyFrom, which copies the file name and the hash; IconListItem extends it with its
 * flags.
 */
namespace nsGARNOTIA {
    public abstract class MapPictureListItem {
        public MapPictureListItem() {
            this.fileName = null;
            this.hash = null;
        }

        public void Copy( MapPictureListItem other ) {
            CopyFrom( other );
        }

        public string StrID() {
            return this.fileName; 
        }

        #region Public Properties
        public string FileName {
            set { this.fileName = value; }
            get { return this.fileName; }
        }

        public string Hash {
            set { this.hash = value; }
            get { return this.hash; }
        }

        public string ID {
            set { this.fileName = value; }
            get { return this.fileName; }
        }
        #endregion

        public override string ToString() {
            return this.fileName;
        }

        protected virtual void CopyFrom( MapPictureListItem other ) {
            if ( this != other ) {
                // Just do a shallow copy
                if ( fileName != other.fileName ) {
                    fileName = other.fileName;
                }
                if ( hash != other.hash ) {
                    hash = other.hash;
                }
            }
        }

        #region Variables
        private string fileName;
        private string hash;
        #endregion
    }
}
