namespace nsGARNOTIA {
    /// <summary>
    /// Default and enumerated values found in the map XML.
    /// </summary>
    internal class XmlVal_Consts
    {
        ////////////
        // Numerical values
        public const int InvalidID = 0;	                    // Default value if map tag is missing an ID.
        /// <summary>
        /// Must stay equal to InvalidID written out as text.
        /// </summary>
        public const string InvalidIDString = "0";          // Same as previous.
        /// <summary>
        /// StatusModeBackground and StatusModeOverlay are the only two statusmode values listed;
        /// the default selects background.
        /// </summary>
        public const int StatusModeBackground = 1;          // test_map/layer/@statusmode == 1
        public const int StatusModeOverlay = 2;             // test_map/layer/@statusmode == 2
        public const int DefaultStatusMode = 1;             // By default we use background mode.
        public const int DefaultLabelBackgrounds = 1;       // We use labelbackgrounds by default.

        ////////////
        // Layer values
        public const string LayerTypeGeneric = "generic";   // test_map/layer/@type == "generic"
        public const string LayerTypeGraphic = "graphic";   // test_map/layer/@type == "graphic"
        public const string DefaultBaseLayerName = "Base layer";
        /// <summary>
        /// Layers are stacked by zindex, higher above lower: 2 over 1 keeps the base layer over the
        /// graphic layer.
        /// </summary>
        public const int DefaultBaseLayerZindex = 2;        // Ideally base layer should be above the graphic layer.
        public const string DefaultGraphicLayerName = "Graphic layer";
        public const int DefaultGraphicLayerZindex = 1;     // Ideally graphic layer should be below the base layer.

        ////////////
        // Colour values
        public const string DefaultColourText = "202020";           // RRGGBB text
        public const string DefaultBackgroundColorText = "FFFFFF";  // RRGGBB text
        public const string DefaultNewMapText = "New map";
        public const string DefaultNewDeviceText = "New device";
        public const string DefaultNewGroupText = "New group";
        public const string DefaultNewGatewayText = "New gateway";
    };
}
