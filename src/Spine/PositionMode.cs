/*
 * Whether a path position is a fixed length or a percentage.
 */
namespace Spine {
	public enum PositionMode { Fixed, Percent }
}
