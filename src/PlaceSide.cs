/*
 * Side of the screen as a sign, cast to int for movement direction.
 */
using UnityEngine;

public enum PlaceSide
{
    Left = -1,
    Right = 1
}
