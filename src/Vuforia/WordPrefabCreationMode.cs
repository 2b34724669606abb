namespace Vuforia
{
    public enum WordPrefabCreationMode
    {
        /// <summary>
        /// NONE is 0, so it is the default value of this enum.
        /// </summary>
        NONE,           // Does not automatically create any prefab instances
        DUPLICATE,      // Creates copy of template for each recognized word
    }
}
