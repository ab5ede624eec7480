/*
 * Animated track applying its values to a skeleton between two times, collecting events.
 */
namespace Spine
{
    public interface Timeline
    {
        int PropertyId { get; }

        void Apply(Skeleton skeleton,
            float lastTime, float time, ExposedList<Event> events, float alpha,
            MixPose pose, MixDirection direction);
    }
}
