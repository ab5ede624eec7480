/*
 * Texture pixel formats, from single-channel Alpha to four-channel RGBA8888.
 */
namespace Spine
{
    public enum Format
    {
        Alpha,
        Intensity,
        LuminanceAlpha,
        RGB565,
        RGBA4444,
        RGB888,
        RGBA8888
    }
}
