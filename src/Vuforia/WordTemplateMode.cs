namespace Vuforia
{
    public enum WordTemplateMode
    {
        /// <summary>
        /// Template is 0, so it is what default(WordTemplateMode) gives.
        /// </summary>
        Template,               // Single Word Template mode
        SpecificWord,           // Specific Word List Mode   
    }
}
