/*
 * Element and attribute names for the map XML, grouped by where they occur. Each trailing comment
 * gives the path in a sample map named test_map, with @ marking an attribute.
 */
namespace nsGARNOTIA {
    internal class XmlTag_Consts
    {
        ////////////
        // Map tags
        public const string ExternalID              = "inmid";              // test_map/@inmid
        /// <summary>
        /// ExternalID and InternalID are separate attributes, inmid and id, on the same map
        /// element, so code reading an id must choose the intended one.
        /// </summary>
        public const string InternalID              = "id";                 // test_map/@id
        public const string Map                     = "map";                // test_map
        public const string MapLink                 = "maplink";            // test_map/@maplink
        public const string Name                    = "name";               // test_map/@name
        public const string Layer                   = "layer";              // test_map/layer

        // Layer tags
        public const string LayerType               = "type";               // test_map/layer/@type
        /// <summary>
        /// Per XmlVal_Consts, statusmode takes 1 (background) or 2 (overlay), and the layer type is
        /// generic or graphic.
        /// </summary>
        public const string StatusMode              = "statusmode";         // test_map/layer/@statusmode
        public const string Icon                    = "icon";               // test_map/layer/@icon
        public const string Image                   = "image";              // test_map/layer/@image
        public const string MapEntities             = "mapentities";        // test_map/layer/mapentities

        // Map entity tags
        public const string Object                  = "inmobject";          // test_map/layer/mapentities/inmobject
        /// <summary>
        /// Each entity kind has an element name and a link element name: inmobject with objectlink,
        /// inmnetwork with networklink, and inmgateway with gatewaylink.
        /// </summary>
        public const string ObjectLink              = "objectlink";         // test_map/layer/mapentities/objectlink
        public const string Network                 = "inmnetwork";         // test_map/layer/mapentities/inmnetwork
        public const string NetworkLink             = "networklink";        // test_map/layer/mapentities/networklink
        public const string Gateway                 = "inmgateway";         // test_map/layer/mapentities/inmgateway
        public const string GatewayLink             = "gatewaylink";        // test_map/layer/mapentities/gatewaylink
        public const string Position                = "position";           // test_map/layer/mapentities/x/position
        /// <summary>
        /// The same strings x and y also name the coordinates under startpoint and endpoint.
        /// </summary>
        public const string Xpos                    = "x";                  // test_map/layer/mapentities/x
        public const string Ypos                    = "y";                  // test_map/layer/mapentities/y
        public const string Width                   = "width";              // test_map/layer/mapentities/x/@width
        public const string Height                  = "height";             // test_map/layer/mapentities/x/@height
        public const string Zindex                  = "zindex";             // test_map/layer/mapentities/x/@zindex
        public const string Published               = "published";          // test_map/layer/mapentities/x/@published
        /// <summary>
        /// The constant name is singular but the attribute is labelbackgrounds, plural; its default
        /// in XmlVal_Consts is 1.
        /// </summary>
        public const string LabelBackground         = "labelbackgrounds";   // test_map/layer/mapentities/x/@labelbackgrounds
        public const string Label                   = "label";              // test_map/layer/mapentities/x/@label

        // Connection tags
        public const string Connection              = "connection";         // test_map/layer/connection
        /// <summary>
        /// Line maps to the element lineprimitive and Colour to color, so the constant names and
        /// the XML spellings differ.
        /// </summary>
        public const string Line                    = "lineprimitive";      // test_map/layer/connection/lineprimitive
        public const string Colour                  = "color";              // test_map/layer/connection/color
        public const string StartPoint              = "startpoint";         // test_map/layer/connection/startpoint/x,y
        public const string EndPoint                = "endpoint";           // test_map/layer/connection/endpoint/x,y

        // Misc tags
        public const string Canvas                  = "canvas";             // test_map/canvas
        public const string Background              = "background";         // test_map/canvas/background
        /// <summary>
        /// monitor sits below inmobject, one level deeper than the other entity elements under
        /// mapentities.
        /// </summary>
        public const string Monitor                 = "monitor";            // test_map/layer/mapentities/inmobject/monitor
    };
}
