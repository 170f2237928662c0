/*
 * Names and display texts for the editor's tree nodes, plus placeholder texts for newly created
 * items.
 */
namespace nsGARNOTIA {
    internal class TreeNode_Consts
    {
        /// <summary>
        /// Names and texts come in pairs. Only the root and maps nodes use different strings for
        /// the two; every other pair repeats the same word.
        /// </summary>
        public const string RootNodeName                    = "rootNode";
        public const string RootNodeText                    = "/";

        public const string MapsNodeName                    = "mapsNode";
        public const string MapsNodeText                    = "Maps";

        public const string DevicesNodeName             = "Devices";                // Also child node under MapNode
        public const string DevicesNodeText             = "Devices";

        public const string GroupsNodeName              = "Groups";                 // Also child node under MapNode
        public const string GroupsNodeText              = "Groups";

        public const string GatewaysNodeName                = "Gateways";               // Also child node under MapNode
        public const string GatewaysNodeText                = "Gateways";

        public const string LinesNodeName                   = "Lines";
        public const string LinesNodeText                   = "Lines";

        public const string ConnectionsNodeName             = "Connections";            // Also child node under LayersNode
        public const string ConnectionsNodeText             = "Connections";

        public const string LineNodeName                = "Line";
        public const string LineNodeText                = "Line";

        public const string ConnectionNodeName              = "Connection";
        public const string ConnectionNodeText              = "Connection";

        /// <summary>
        /// The map, device, group, gateway and line placeholders are wrapped in angle brackets,
        /// unlike the plain texts of the same kind in XmlVal_Consts. The layer and connection
        /// defaults have no brackets.
        /// </summary>
        public const string DefaultNewMapText               = "<New map>";
        public const string DefaultNewDeviceText            = "<New device>";
        public const string DefaultNewGroupText             = "<New group>";
        public const string DefaultNewGatewayText           = "<New gateway>";
        public const string DefaultNewLineText              = "<New line>";
        public const string DefaultNewLayerText             = "New layer";
        public const string DefaultNewConnectionText        = "New connection";
    };
}
