namespace Vuforia
{
    /// <summary>
    /// Vuforia viewer tray alignment
    /// </summary>
    public enum ViewerTrayAlignment
    {
        /// <summary>
        /// Tray align bottom.
        /// </summary>
        TRAY_ALIGN_BOTTOM,
        /// <summary>
        /// Tray align centre.
        /// </summary>
        TRAY_ALIGN_CENTRE,
        /// <summary>
        /// Tray align top.
        /// </summary>
        TRAY_ALIGN_TOP,
    }
}
