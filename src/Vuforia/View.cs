/*
 * An internal set of views; VIEW_COUNT takes the value 4, matching the number of members before
 * it.
 */
namespace Vuforia
{
    internal enum View
    {
        VIEW_SINGULAR = 0,
        VIEW_LEFTEYE = 1,
        VIEW_RIGHTEYE = 2,
        VIEW_POSTPROCESS = 3,
        VIEW_COUNT
    };
}
