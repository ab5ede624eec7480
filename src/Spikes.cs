/*
 * Spike trap built like Saws, but with a shooting mode. While the player is within 7 units it
 * steps its ITrapMethod each frame, and the Gunner flag swaps between TrapShoot with a 7-second
 * reload and TrapHide. On a death report it suspends if it is the reported trap; otherwise it
 * starts hiding.
 */
using UnityEngine;

public class Spikes : MonoBehaviour, ITrap
{
    public bool Gunner;

    private ITrapMethod method;
    private float width;
    private bool canShoot;
    private PlaceSide side;
    private bool isEnabled;

    // Use this for initialization
    void Start ()
    {
        NinjaController.NinjaMoved += OnPlayerMove;
        Traps.PlayerHasDied += OnPlayerDie;

        // The width is the first child SpriteRenderer's world-space bounds, so one must exist.
        width = GetComponentInChildren< SpriteRenderer >().bounds.size.x;
        side = ( PlaceSide )( transform.position.x > 0 ? 1 : -1 );

        method = new TrapHide( this, side, width );
    }

    void OnDestroy()
    {
        NinjaController.NinjaMoved -= OnPlayerMove;
        Traps.PlayerHasDied -= OnPlayerDie;
    }

    public bool isGunner { get { return canShoot; } set { var old = canShoot; canShoot = value; if( old != canShoot ) ChangeFireMode( value ); } }

    void ChangeFireMode( bool shootMode )
    {
        if( shootMode ) method = new TrapShoot( this, side, width, 7f );
        else method = new TrapHide( this, side, width );
    }

    void OnPlayerDie( Transform trap )
    {
        if( trap == transform )
            method.Suspend();
        else Hide();
    }

    void Hide()
    {
        method = new TrapHide( this, side, width );
        method.Execute();
    }

    void RemoveOnPlayerTouch()
    {
    }

    void OnPlayerMove( NinjaController ninja, Vector3 position )
    {
        isEnabled = Vector2.Distance( transform.position, position ) < 7f;
    }

    // Update is called once per frame
    void Update()
    {
        if( isEnabled )
            method.Update();

        // Copied every frame; a fresh TrapShoot is built only when the flag flips.
        isGunner = Gunner;
    }


    Transform ITrap.transform { get { return transform; } }
}
