/*
 * Follows the player's height only: x stays 0, z is unchanged, and y is clamped at 0, so a player
 * at y -2 leaves it at 0.
 */
using UnityEngine;

public class PlayerTracker : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        NinjaController.NinjaMoved += OnPlayerMove;
	}

    void OnDestroy()
    {
        NinjaController.NinjaMoved -= OnPlayerMove;
    }

    void OnPlayerMove( NinjaController ninja, Vector3 position )
    {
        transform.position = new Vector3( 0f, Mathf.Clamp( position.y, 0, float.PositiveInfinity ), transform.position.z );
    }
}
