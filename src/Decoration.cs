/*
 * Base for every floor decoration. It records a parent floor and a depth, and turns the floor's
 * active-state changes into the static DecorationActivated or DecorationDeactivated events that a
 * pool listens to. Subclasses set Prefab, which is the pooled object's key, and Position. Destroy
 * removes the floor subscription.
 */
using UnityEngine;
using UnityEngine.Events;

public abstract class Decoration
{
    public Decoration(Floor parent, float depth) {
        Id = Time.time.ToString();
        this.parent = parent;
        parent.FloorActiveStateChange += OnFloorActiveStateChanged;
        Depth = depth;

        // Raised from the base constructor before the subclass body runs, so listeners see Prefab
        // and Position still unset.
        DecorationCreated(this);
    }

    public string Id { get; private set; }

    /// <summary>
    /// The empty default delegates let these events be raised when nothing is subscribed.
    /// </summary>
    public static UnityAction<Decoration> DecorationCreated = delegate { };
    public static UnityAction<Decoration> DecorationActivated = delegate { };
    public static UnityAction<Decoration> DecorationDeactivated = delegate { };

    public string Prefab { get; protected set; }

    public float Depth { get; private set; }

    public Vector3 Position { get; protected set; }
    public readonly Floor parent;

    public bool Instantiated { get; set; } = false;

    public bool flip = false;

    public bool isFlipped = false;

    public virtual void OnFloorActiveStateChanged(bool state) {
        if (state)
        {
            DecorationActivated(this);
        }
        else
        {
            DecorationDeactivated(this);
        }
    }

    public virtual void Execute() { }

    internal virtual void Destroy()
    {
        parent.FloorActiveStateChange -= OnFloorActiveStateChanged;
        Instantiated = false;
    }
}
