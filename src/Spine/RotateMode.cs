/*
 * How path-constrained bones rotate: by tangent, chained, or chained with scaling.
 */
namespace Spine {
	public enum RotateMode { Tangent, Chain, ChainScale }
}
