/*
 * On collision with any object carrying a NinjaController, calls that controller's Push.
 */
using UnityEngine;


public class Border : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D collision) {
        if (collision.gameObject.GetComponent<NinjaController>() != null)
        {
            collision.gameObject.GetComponent<NinjaController>().Push();
        }
    }
}
