/*
 * Ways a slot's pixels can blend with those beneath it.
 */
namespace Spine {
	public enum BlendMode { Normal, Additive, Multiply, Screen }
}
