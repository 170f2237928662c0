using System;
using System.Collections.Generic;

namespace nsGARNOTIA {
    /// <summary>
    /// Icon flag bits. FlagKeys gives each bit's position and QUARALORFlags gives the bit value, 1
    /// &lt;&lt; key.
    /// </summary>
    internal class IconFlags
    {
        /// <summary>
        /// Each key's value equals its bit position in QUARALORFlags; keep the two enums in step when
        /// adding a flag.
        /// </summary>
        public enum FlagKeys : int
        {
            FlagKeys_isStatic           = 9,
            FlagKeys_forceUpdate        = 8,
            FlagKeys_isOtherMiscCategory = 7,
            FlagKeys_isGatewayCategory  = 6,
            FlagKeys_isGroupCategory    = 5,
            FlagKeys_isDeviceCategory   = 4,
            FlagKeys_isGatewayDefault   = 3,
            FlagKeys_isGroupDefault     = 2,
            FlagKeys_isDeviceDefault    = 1,
            FlagKeys_isBackgroundIcon   = 0
        };

        public enum QUARALORFlags : int
        {
            /// <summary>
            /// dontExportToEditor has no FlagKeys entry, so GetFlag and HasFlag cannot test it.
            /// </summary>
            dontExportToEditor          = (1 << 10),	// 1024
            isStatic                    = (1 << 9),	    // 512, Icon image is static, regardless of user action
            forceUpdate                 = (1 << 8),	    // 256, Force an update of icon cache for a given icon
            isOtherMiscCategory         = (1 << 7),	    // 128, Category for icons meant for internal purposes, not for map editing
            isGatewayCategory           = (1 << 6),	    // 64, Category for icons meant for gateway objects only
            isGroupCategory             = (1 << 5),	    // 32, Category for icons meant for group objects only
            isDeviceCategory            = (1 << 4),	    // 16, Category for icons meant for device objects only
            isGatewayDefault            = (1 << 3),      // 8, Default icon for object of "gateway" category
            isGroupDefault              = (1 << 2),	    // 4, Default icon for object of "group" category
            isDeviceDefault             = (1 << 1),	    // 2, Default icon for object of "device" category
            isBackgroundIcon            = (1 << 0),	    // 1, Bit mask to indentify icon as background icon
        };

        /// <summary>
        /// Filled lazily on first use without a lock, so the first call should not race with
        /// another thread.
        /// </summary>
        private static Dictionary<FlagKeys,UInt32> table = new Dictionary<FlagKeys,UInt32>();

        public static UInt32 GetFlag( FlagKeys key )
        {
            if ( table.Count == 0 )
            {
                table[ FlagKeys.FlagKeys_isBackgroundIcon ]     = (UInt32)QUARALORFlags.isBackgroundIcon;
                table[ FlagKeys.FlagKeys_isDeviceDefault ]      = (UInt32)QUARALORFlags.isDeviceDefault;            
                table[ FlagKeys.FlagKeys_isGroupDefault ]       = (UInt32)QUARALORFlags.isGroupDefault;             
                table[ FlagKeys.FlagKeys_isGatewayDefault ]     = (UInt32)QUARALORFlags.isGatewayDefault;           
                table[ FlagKeys.FlagKeys_isDeviceCategory ]     = (UInt32)QUARALORFlags.isDeviceCategory;           
                table[ FlagKeys.FlagKeys_isGroupCategory ]      = (UInt32)QUARALORFlags.isGroupCategory;            
                table[ FlagKeys.FlagKeys_isGatewayCategory ]    = (UInt32)QUARALORFlags.isGatewayCategory;
                table[ FlagKeys.FlagKeys_isOtherMiscCategory ]  = (UInt32)QUARALORFlags.isOtherMiscCategory;
                table[ FlagKeys.FlagKeys_forceUpdate ]          = (UInt32)QUARALORFlags.forceUpdate;
                table[ FlagKeys.FlagKeys_isStatic ]             = (UInt32)QUARALORFlags.isStatic;
            }
            // UInt32.MaxValue is returned for an unknown key. HasFlag then needs every bit set, so
            // an unknown key is true only when flags is 0xFFFFFFFF.
            UInt32 flags = UInt32.MaxValue;
            if ( table.TryGetValue( key, out flags ) )
            {
                return flags;
            }
            return UInt32.MaxValue;
        }

        public static bool HasFlag( UInt32 flags, FlagKeys key )
        {
            UInt32 mask = GetFlag( key );
            // True only if every bit of the mask is set in flags. Example: flags 0x12 with
            // isDeviceCategory (0x10) gives true.
            return ( mask == ( mask & flags ) ) ? true : false;
        }
    };
}
