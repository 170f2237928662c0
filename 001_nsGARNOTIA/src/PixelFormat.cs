namespace nsGARNOTIA
{
    /// <summary>
    /// PixelFormat
    /// </summary>
    class PixelFormat
    {
        /// <summary>
        /// PixelFormat_formatVoid
        /// </summary>
        public const string PixelFormat_formatVoid = "PixelFormat_formatVoid";
        /// <summary>
        /// PixelFormat_formatRGBA8
        /// </summary>
        public const string PixelFormat_formatRGBA8 = "PixelFormat_formatRGBA8";
    }
}
