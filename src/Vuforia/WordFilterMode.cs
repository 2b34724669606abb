namespace Vuforia
{
    public enum WordFilterMode
    {
        /// <summary>
        /// NONE is 0, so it is the default value; reordering members changes their numbers.
        /// </summary>
        NONE,                   // No filtering will be applied to words
        BLACK_LIST,            // Black List filtering mode
        WHITE_LIST,            // White List filtering mode
    }
}
