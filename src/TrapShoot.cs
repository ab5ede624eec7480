/*
 * Shooting behaviour that slides the trap against its side's sign at 5 units/s, across toward the
 * other side. Once x leaves the range -4 to 4, it snaps back to the position captured at
 * construction and waits reloadTime seconds. It then makes another pass, repeating until Suspend.
 */
using UnityEngine;

public class TrapShoot : ITrapMethod
{
    private readonly ITrap parent;
    private readonly PlaceSide side;
    private readonly float width;
    private readonly float reloadTime;

    private bool start;

    private Vector3 startPosition;
    private bool inReload;
    private float offsetTime;
    private bool suspended;

    public TrapShoot( ITrap parent, PlaceSide side, float width, float reloadTime )
    {
        startPosition = parent.transform.position;

        this.parent = parent;
        this.side = side;
        this.width = width;
        this.reloadTime = reloadTime;
    }

    public void Execute() { start = true; }

    public void Update()
    {
        if( suspended ) return;

        if( start )
        {
            parent.transform.position += Vector3.left * ( int )side * Time.deltaTime * 5f;
            start = parent.transform.position.x > -4 && parent.transform.position.x < 4;

            // jump out the trap
            inReload = ( parent.transform.position.x < -4 || parent.transform.position.x > 4 );
            if( inReload )
                parent.transform.position = startPosition;

        }

        // With no reload pending, this branch restarts the pass, which is also how the first
        // Update begins moving without Execute.
        if( inReload && offsetTime < reloadTime )
            offsetTime += Time.deltaTime;
        else
        {
            start = true;
            offsetTime = 0f;
            inReload = !start;
        }
    }

    public void Suspend()
    {
        suspended = true;
    }
}
