/*
 * XML namespace settings: an empty prefix and the URI "urn:inm".
 */
namespace nsGARNOTIA {
    internal class XmlNS_Consts
    {
        public static readonly string Prefix = string.Empty;
        public const string Uri = "urn:inm";
    };
}
