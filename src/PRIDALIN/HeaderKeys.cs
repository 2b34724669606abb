namespace PRIDALIN
{
    /// <summary>
    /// Names of the request headers the SDK sends; NetworkService signs every header it is given
    /// </summary>
    public static class HeaderKeys
    {
        /// <summary>
        /// These values become header names, and once lowercased they also become part of the
        /// request signature.
        /// </summary>
        public const string latitude = "X-TT-Latitude";
        public const string longitude = "X-TT-Longitude";
        public const string userTS = "X-TT-User-TS";
        public const string tamperCapable = "X-TT-Tamper-Capable";
        public const string tamperedState = "X-TT-Tampered-State";
        public const string magickStick = "X-TT-Magick-Stick";
        public const string tagType = "X-TT-Tag-Type";
    }
}
