/*
 * Exposes an untyped object for the renderer to use.
 */
namespace Spine
{
    public interface IHasRendererObject
    {
        object RendererObject { get; }
    }
}
