/*
 * Lets a trap behaviour move its owner through the owner's Transform.
 */
using UnityEngine;

public interface ITrap
{
    Transform transform { get; }
}
