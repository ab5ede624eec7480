/*
 * On collision with the ninja, hurts it and broadcasts this object's parent transform, which Saws
 * and Spikes compare with their own.
 */
using UnityEngine;
using UnityEngine.Events;

public class Traps : MonoBehaviour
{
    public static UnityAction< Transform > PlayerHasDied = a => { };

    void OnCollisionEnter2D( Collision2D collision )
    {
        if( collision.gameObject.GetComponentInParent< NinjaController >() != null )
        {
            collision.gameObject.GetComponentInParent< NinjaController >().Hurt();
            PlayerHasDied.Invoke( transform.parent );
        }
    }
}
