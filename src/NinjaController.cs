/*
 * Drives the player character: it runs sideways in its current direction, jumps on a tap and turns
 * around on Push. While moving in the Game state it broadcasts its position through NinjaMoved,
 * which PlayerTracker, Pipeing, Saws and Spikes subscribe to. Game state changes freeze or resume
 * the Rigidbody2D and Spine playback, and Menu and Restart reposition it and the main camera. Taps
 * are latched in Update and consumed by FixedUpdate.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.Events;

public class NinjaController : MonoBehaviour
{
    public static UnityAction< int > NinjaCollect = a => { };
    public static UnityAction NinjaDied = () => { };
    public static UnityAction< NinjaController, Vector3 > NinjaMoved = ( a, b ) => { };

    [SerializeField] private int floorStep = 10;
    [SerializeField] private float jumpForce = 7f;
    [SerializeField] private float moveSpeed = 2.5f;

    public int FloorStep { get { return floorStep; } }
    public bool MoveUp { get { return rig.velocity.y > 0f; } }
    public bool MoveDown { get { return rig.velocity.y < 0f; } }

    private Rigidbody2D rig;
    private SkeletonAnimation anim;
    private int direction = 1;
    private Vector3 startPosition;
    private Vector2 storedVelocity;
    private bool touch;

    internal void Hurt() { Push(); NinjaDied.Invoke(); }
    internal void Collect( int floor ) { NinjaCollect.Invoke( floor ); }


    void Start()
    {
        OnInit();

        GameState.GameStateChanged += OnGameStateChanged;
    }

    void OnDestroy()
    {
        GameState.GameStateChanged -= OnGameStateChanged;
    }

    internal void Push()
    {
        direction = direction == -1 ? 1 : -1;
        anim.skeleton.flipX = ( direction < 0 );
    }


    void OnInit()
    {
        rig = GetComponent< Rigidbody2D >();
        anim = GetComponentInChildren< SkeletonAnimation >();
    }

    void OnGameStateChanged( GameStates state )
    {
        // Only the Game state simulates physics; every other state makes the body kinematic.
        rig.isKinematic = !( state == GameStates.Game );

        if( state != GameStates.Game )
        {
            // The velocity is saved so the next switch to Game restores it, and a Spine time scale
            // of 0 freezes the pose.
            storedVelocity = rig.velocity;
            rig.velocity = Vector2.zero;
            anim.state.TimeScale = 0f;
        }
        else
        {
            rig.velocity = storedVelocity;
            anim.state.TimeScale = 1f;
            startPosition = transform.position;
        }

        // Runs after the pause branch and overrides it, clearing the saved velocity so the next
        // Game starts at rest.
        if( state == GameStates.Menu )
        {
            transform.position = new Vector3( 0, -3.5f, -5f );
            rig.velocity = storedVelocity = Vector2.zero;
            anim.state.TimeScale = 1f;
            SetAnimation( "idle_" + anim.skeleton.skin.name );
            Camera.main.transform.position = new Vector3( 0, 0, -21f );
        }

        if( state == GameStates.Die )
        {
            storedVelocity = rig.velocity;
            rig.velocity = Vector2.zero;
            anim.state.TimeScale = 0f;
        }

        if( state == GameStates.Restart )
        {
            transform.position = new Vector3( 0, -3.5f, -5f );
            Camera.main.transform.position = new Vector3( 0, 0, -21f );
            transform.position = startPosition;
            anim.state.TimeScale = 1f;
            SetAnimation( "idle_" + anim.skeleton.skin.name );
            // Broadcast once here because MoveBehaviour, the usual broadcaster, runs only during
            // Game.
            NinjaMoved.Invoke( this, transform.position );
        }
    }

    // Update is called once per frame
    void Update()
    {
        if( GameState.State == GameStates.Game )
        {
            // Tap is read in Update, where input is reliable, and kept until FixedUpdate uses it
            // for the physics jump.
            touch |= Input.GetMouseButtonDown( 0 );
            MoveBehaviour();
        }
    }

    void MoveBehaviour()
    {
        // Resting below y 0 with a vertical velocity of exactly 0 skips horizontal motion and the
        // broadcast. Idle is set only when it is not already playing, so it isn't restarted every
        // frame.
        if( transform.position.y < 0f && rig.velocity.y == 0f )
        {
            if( anim.AnimationName != "idle_" + anim.skeleton.skin.name ) SetAnimation( "idle_" + anim.skeleton.skin.name );
            return;
        }

        if( rig.velocity.y > 0f ) SetAnimation( "jump_fast" );

        if( rig.velocity.y < 0f ) SetAnimation( "fall_fast" );

        // Moves the transform directly: 2.5 units/s at 60 fps is about 0.042 units a frame.
        transform.position += Vector3.right * direction * Time.deltaTime * moveSpeed;
        // Below y -1, a fall of 12 units/s or faster is replaced by a slow -0.5 descent.
        if( transform.position.y < -1f )
        {
            if( rig.velocity.y <= -12f )
                rig.velocity = Vector3.up * -.5f;
        }

        NinjaMoved.Invoke( this, transform.position );
    }

    void SetAnimation( string v ) { anim.state.SetAnimation( 0, v, true ); }

    void FixedUpdate()
    {
        if( GameState.State == GameStates.Game && touch )
            ApplyForce();
    }

    void ApplyForce()
    {
        // Replaces the velocity instead of adding to it, so every jump starts at jumpForce upward
        // whatever the fall speed.
        rig.velocity = Vector2.up * jumpForce;
        touch = false;
    }
}
