using UnityEngine;

/// <summary>
/// Shifts a layer with z above 0 on x toward the pointer; the other layers move the opposite way.
/// </summary>
public class Parallax : MonoBehaviour
{
    [SerializeField] private float minX = .3f;

    private Camera cam;
    private string cap;
    private float force;

    void Start()
    {
        cam = Camera.main;
        cap = name;
    }

    void Update()
    {
        if( GameState.State == GameStates.Game )
        {
            var mousePos = cam.ScreenToWorldPoint( Input.mousePosition );
            var border = 3.4f;
            // Maps pointer x across ±3.4 world units to an integer -100..100; for example x 1.7
            // gives 50.
            var x = ( int )Mathf.Clamp( mousePos.x * 100f / border, -100, 100 );
            // With minX 0.3 the layer moves at most 0.3 units; for example x 50 gives 0.15.
            force = ( minX / 100f ) * x;
            transform.position = new Vector3( ( transform.position.z > 0 ) ? force : -force, transform.position.y, transform.position.z );
        }
    }
}
