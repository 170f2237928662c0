/*
 * Static helpers that convert between RRGGBB hex text and Color, and between int and its decimal
 * text; a failed int parse is logged rather than thrown.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace nsGARNOTIA {
    internal class ConversionTools
    {
        ////// Convert hex color string (RRGGBB) to Color object
        static public Color StringToColour( string colourString )
        {
            // Pairs are read from the end and pushed, so popping returns them left to right:
            // "1A2B3C" pops red 26, green 43, blue 60. A pair that fails to parse is skipped,
            // which moves later channels up. Pairs after the third are ignored. With an odd length
            // the first character is never read, and channels with no pair stay 0.
            Stack<int> channels = new Stack<int>();
            for ( int i = colourString.Length - 2; i >= 0; i -= 2 )
            {
                string hexPair = colourString.Substring( i, 2 );
                int channel = 0;
                if ( int.TryParse( hexPair, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out channel ) )
                {
                    channels.Push( channel );
                }
            }

            int red = 0, green = 0, blue = 0;
            if ( channels.Count > 0 ) red   = channels.Pop();
            if ( channels.Count > 0 ) green = channels.Pop();
            if ( channels.Count > 0 ) blue  = channels.Pop();
            return Color.FromArgb( red, green, blue );
        }

        /////// Convert Color object to hex color string (RRGGBB)
        public static string ColourToString( Color colour )
        {
            // Alpha is dropped, and each channel prints as two uppercase hex digits, so Color.Red
            // gives "FF0000".
            int argb = colour.ToArgb();
            int blue, green, red;
            blue  = 0xff & argb;
            green = 0xff & ( argb >> 8 );
            red   = 0xff & ( argb >> 16 );
            return ( red.ToString( "X2" ) + green.ToString( "X2" ) + blue.ToString( "X2" ) );
        }
        //// helper method
        public static int StrToInt( string str )
        {
            int val = 0;
            // On failure val is 0, so callers cannot tell a malformed string from "0" by the
            // result.
            if ( !int.TryParse( str, out val ) )
            {
                MapApplication.Log( "ConversionTools::StrToInt failed to convert \"" + str + "\" to an int!" );
            }
            return val;
        }
        //// helper method
        public static string IntToStr( int val )
        {
            return val.ToString();
        }
    };
}
