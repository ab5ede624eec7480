/*
 * On touching the ninja, reports its floor as y/10 rounded (y 37 gives 4), then deactivates
 * itself.
 */
using UnityEngine;

public class Shurikens : MonoBehaviour
{
    private void OnTriggerEnter2D( Collider2D collision )
    {
        if( collision.gameObject.GetComponent< NinjaController >() != null )
        {
            collision.gameObject.GetComponent< NinjaController >().Collect( ( int )Mathf.Round( transform.position.y / 10 ) );
            gameObject.SetActive( false );
        }
    }
}
