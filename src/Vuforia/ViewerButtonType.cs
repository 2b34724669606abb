namespace Vuforia
{
    /// <summary>
    /// Vuforia viewer button types
    /// </summary>
    public enum ViewerButtonType
    {
        /// <summary>
        /// No button type.
        /// </summary>
        BUTTON_TYPE_NONE,            
        /// <summary>
        /// Magnetic button type.
        /// </summary>
        BUTTON_TYPE_MAGNET,          
        /// <summary>
        /// Finger touch button type.
        /// </summary>
        BUTTON_TYPE_FINGER_TOUCH,    
        /// <summary>
        /// On device button type.
        /// </summary>
        BUTTON_TYPE_BUTTON_TOUCH, 
    }
}
