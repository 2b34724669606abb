/*
 * A smart-terrain trackable that additionally exposes a three-dimensional oriented bounding box.
 */
namespace Vuforia
{
    public interface Prop : SmartTerrainTrackable, Trackable
    {
        OrientedBoundingBox3D BoundingBox { get; }
    }
}
