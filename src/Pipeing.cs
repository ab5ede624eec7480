/*
 * Shifts this object vertically against the player's vertical movement while the player is within
 * 5 units. The shift is divided by a random decay between 0.5 and 2.5, chosen at Start.
 */
using System;
using UnityEngine;

public class Pipeing : MonoBehaviour
{
    private float decay;
    private Vector3 lastPos;

    // Use this for initialization
    void Start()
    {

        NinjaController.NinjaMoved += OnPlayerMove;
        decay = UnityEngine.Random.Range( .5f, 2.5f );
    }

    void OnDestroy()
    {
        NinjaController.NinjaMoved -= OnPlayerMove;
    }

    void OnPlayerMove( NinjaController ninja, Vector3 position )
    {
        // A player rising 1 unit with a decay of 2 lowers this object by 0.5.
        if( Vector2.Distance( position, transform.position ) < 5f )
            transform.position = new Vector3( transform.position.x,
                                              transform.position.y - ( position.y - lastPos.y ) / decay,
                                              transform.position.z );

        lastPos = position;
    }

    void Update()
    {

    }
}
