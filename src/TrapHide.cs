/*
 * Hiding behaviour: after Execute, each Update slides the trap in its side's direction at 2
 * units/s until x leaves the range -4 to 4, then stops. Suspend halts it for good.
 */
using UnityEngine;

public class TrapHide : ITrapMethod
{
    private readonly ITrap parent;
    private readonly PlaceSide side;
    private readonly float width;

    private bool start;
    private bool suspended;

    public TrapHide( ITrap parent, PlaceSide side, float width )
    {
        this.parent = parent;
        this.side = side;
        this.width = width;
    }

    public void Execute() { start = true; }

    public void Update()
    {
        if( suspended ) return;

        if( start )
        {
            parent.transform.position += Vector3.right * ( int )side * Time.deltaTime * 2f;
            start = parent.transform.position.x > -4 && parent.transform.position.x < 4;
        }
    }

    public void Suspend()
    {
        suspended = true;
    }
}
