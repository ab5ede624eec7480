/*
 * Rolling behaviour that moves the trap up or down at 2 units/s and reverses on meeting another
 * trap. Each Update casts rays along its current vertical direction for half its width. Each hit
 * belonging to another ITrap flips the direction once, so two such hits in one frame cancel. Only
 * Suspend stops it.
 */
using UnityEngine;

public class TrapRoller : ITrapMethod
{
    private readonly ITrap parent;
    private readonly PlaceSide side;
    private readonly float width;

    private bool start;
    private bool suspended;
    private float height = 1f;

    public TrapRoller( ITrap parent, PlaceSide side, float width )
    {
        this.parent = parent;
        this.side = side;
        this.width = width;
    }

    public void Execute() { start = true; }
    public void Suspend() { suspended = true; }

    public void Update()
    {
        if( suspended ) return;

        var array = Physics2D.RaycastAll( parent.transform.position, Vector2.up * height, width * .5f );
        Debug.DrawRay( parent.transform.position, Vector2.up * height * width * .5f, Color.green );

        if( array != null && array.Length > 0 )
            foreach( var a in array )
                if( a.transform.parent != parent.transform && a.transform.GetComponentInParent< ITrap >() != null )
                    height *= -1;

        parent.transform.position += Vector3.up * height * Time.deltaTime * 2f;
    }
}
