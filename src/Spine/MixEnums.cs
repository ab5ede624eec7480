/*
 * Blend settings for timelines: mixing direction and which pose applies.
 */
namespace Spine
{
    public enum MixDirection
    {
        In,
        Out
    }

    public enum MixPose
    {
        Setup,
        Current,
        CurrentLayered
    }
}
