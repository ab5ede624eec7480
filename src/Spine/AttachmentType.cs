/*
 * Attachment kinds, matching the loader's factories plus Linkedmesh.
 */
namespace Spine
{
    public enum AttachmentType
    {
        Region,
        Boundingbox,
        Mesh,
        Linkedmesh,
        Path,
        Point,
        Clipping
    }
}
