/*
 * Plays the looping Spine animation named after the current Ninja theme, at start and on every
 * ApplyTheme broadcast. Logs an error when no SkeletonAnimation child exists.
 */
using Spine.Unity;
using UnityEngine;

public class ThemeChanger : MonoBehaviour
{
    [SerializeField] private SkeletonAnimation anim;

	// Use this for initialization
	void Start ()
    {
        anim = GetComponentInChildren< SkeletonAnimation >();

        Ninja.ApplyTheme += OnThemeApply;
        OnThemeApply( Ninja.CurrentTheme );
	}

    void OnDestroy()
    {
        Ninja.ApplyTheme -= OnThemeApply;
    }

    void OnThemeApply( string theme )
    {
        if( anim != null ) anim.state.SetAnimation( 0, theme, true );
        else Debug.LogError( "Animation not found!" );
    }
}
