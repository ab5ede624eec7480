/*
 * Saw trap whose behaviour is a swappable ITrapMethod, stepped each frame while the player is
 * within 7 units. It starts as TrapHide, sized by its mesh width and sided by the sign of x. The
 * inspector flag Roller swaps it between TrapRoller and TrapHide. On a death report, the saw
 * matching the reported transform suspends, and every other saw starts hiding.
 */
using UnityEngine;

public class Saws : MonoBehaviour, ITrap
{
    public bool Roller;

    private ITrapMethod method;
    private float width;
    private bool canRoll;
    private PlaceSide side;
    private bool isEnabled;

    // Use this for initialization
    void Start()
    {
        width = GetComponentInChildren< MeshRenderer >().bounds.size.x;
        // An x of exactly 0 counts as Left.
        side = ( PlaceSide )( transform.position.x > 0 ? 1 : -1 );
        method = new TrapHide( this, side, width );

        NinjaController.NinjaMoved += OnPlayerMove;
        Traps.PlayerHasDied += OnPlayerDie;
    }

    void OnDestroy()
    {
        NinjaController.NinjaMoved -= OnPlayerMove;
        Traps.PlayerHasDied -= OnPlayerDie;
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

    void OnPlayerMove( NinjaController ninja, Vector3 position )
    {
        isEnabled = Vector2.Distance( transform.position, position ) < 7f;
    }

    public bool isRoller { get { return canRoll; } set { var old = canRoll; canRoll = value; if( old != canRoll ) ChangeRollMode( value ); } }

    void ChangeRollMode( bool isRoll )
    {
        if( isRoll )
            method = new TrapRoller( this, side, width );
        else
            method = new TrapHide( this, side, width );
    }

    // Update is called once per frame
    void Update()
    {
        if( isEnabled )
            method.Update();

        // Copied every frame; the setter rebuilds the behaviour only when the value changes.
        isRoller = Roller;
    }


    Transform ITrap.transform { get { return transform; } }
}
