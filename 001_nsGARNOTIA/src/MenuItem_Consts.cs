/*
 * Menu item texts for creating a device, a group, a gateway or a line.
 */
namespace nsGARNOTIA {
    internal class MenuItem_Consts
    {
        public const string CreateDevice    = "Create device";
        public const string CreateGroup     = "Create group";
        public const string CreateGateway   = "Create gateway";
        public const string CreateLine      = "Create line";
    };
}
