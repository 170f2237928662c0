/*
 * Picture item for an image: a file name and a hash with no extra fields, built only through
 * Factory.
 */
namespace nsGARNOTIA {
    public class ImageListItem : MapPictureListItem {
        private ImageListItem() {
        }
        public static ImageListItem Factory( string filename, string hash ) {
            ImageListItem result = new ImageListItem();
            result.FileName = filename;
            result.Hash = hash;
            return result;
        }
    }
}
