/*
 * Query-string parameter names for the server's HTTP requests; the trailing comments show example
 * paths in which each name appears.
 */
namespace nsGARNOTIA {
    internal class HttpParam_Consts {
        public const string Title = "title";        // /rest/map?title=urn:inm:test_map
        public const string ID = "id";              // /rest/map?id=1
        public const string Icon = "icon";          // /icons?icon=icon_dev_smallpc.png
        public const string Image = "image";        // /images?image=http://localhost:8080/images?images=object_path.gif
        public const string Map = "map";            // /rest/setmap?map=urn:inm:test_map&data="<map><canvas ...."
        public const string Data = "data";          // /rest/setmap?map=urn:inm:test_map&data="<map><canvas ...."
        public const string File = "file";          // /filemgmt?op=getmap&file=urn:inm:test_map
        public const string Flags = "flags";        // /filemgmt?op=geticons&flags=1
    };
}
