/*
 * Shared constants: the default server host and port, the interface version, status codes, a path
 * separator, and marker strings for values that are missing or invalid.
 */
namespace nsGARNOTIA {
    internal class Misc_Consts
    {
        public const int DefaultQUARALORPort        = 8080;
        public const string DefaultQUARALORHost     = "localhost";
        public const int SupportedInterfaceVersion = 2;
        public const int StatusCode_FAIL = 0;
        public const int StatusCode_OK = 1;
        public const string PathSeparator = @"\";
        public const string UsePosition = @"<USE POSITION>";
        public const string NotFound = @"<NOT FOUND>";
        public const string NoIdAttributeFound = @"<NO ID ATTRIBUTE FOUND!>";
        public const string NoDocument = @"<!NO DOCUMENT!>";
        /// <summary>
        /// Format strings with a {0} slot for the offending id; a doubled quote in a verbatim
        /// string yields one literal quote, so id 7 gives &lt;NO DEVICE WITH ID "7" FOUND!&gt;.
        /// </summary>
        public const string NoDeviceWithIDFound = @"<NO DEVICE WITH ID ""{0}"" FOUND!>";
        public const string NoGroupWithIDFound = @"<NO GROUP WITH ID ""{0}"" FOUND!>";
        public const string NoGatewayWithIDFound = @"<NO GATEWAY WITH ID ""{0}"" FOUND!>";
        public const string NoEntityWithIDFound = @"<NO ENTITY WITH ID ""{0}"" FOUND!>";
        public const string MalformedDeviceID = @"<MALFORMED DEVICE ID ""{0}""!>";
        public const string MalformedGroupID  = @"<MALFORMED GROUP ID ""{0}""!>";
        public const string MalformedGatewayID = @"<MALFORMED GATEWAY ID ""{0}""!>";
    }
}
