namespace Vuforia
{
    /// <summary>
    /// The kind of a model target
    /// </summary>
    public enum ModelTargetType
    {
        /// <summary>
        /// Predefined target
        /// </summary>
        PREDEFINED,
        /// <summary>
        /// Model target template (user-created target)
        /// </summary>
        TEMPLATE
    }
}
