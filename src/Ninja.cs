/*
 * Cycles the menu ninja through Spine skins and broadcasts the chosen one. Skin names come from
 * the skeleton data at Start, minus "0" and "default". Each change plays a looping smoke_
 * animation of the current skin and waits for Complete. The Complete handler unsubscribes, applies
 * the skin at currentIndex, plays its idle_ animation, and publishes it as CurrentTheme and
 * through ApplyTheme.
 */
using System;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;


public class Ninja : MonoBehaviour
{
    private static string _theme = "black";

    /// <summary>
    /// Starts as an empty lambda so Invoke works with no subscribers.
    /// </summary>
    public static UnityAction< string > ApplyTheme = a => { };
    public static string CurrentTheme { get { return _theme; } }

    private string themeBeforeChange;
    private SkeletonAnimation ninja;
    private List< string > theme = new List< string >();
    private int currentIndex;

	// Use this for initialization
	void Start ()
    {
        ninja = GetComponentInChildren< SkeletonAnimation >();
        GetAnimationList();
	}
	
    public void BeginSkinChange() { themeBeforeChange = ninja.skeleton.skin.name; }


    public void CancelSkinChange()
    {
        ninja.state.Complete += OnStateComplete;
        // Needs BeginSkinChange first, to have recorded a skin that is in the list.
        currentIndex = theme.IndexOf( themeBeforeChange );
        ninja.state.SetAnimation( 0, "smoke_" + theme[currentIndex], true );
    }

    public void ApplySkin() { ApplyTheme.Invoke( theme[currentIndex] ); }

    public void ChangeTheme( int dir ) { OnCharListSelect( dir ); }


    void GetAnimationList()
    {
        theme.Clear();
        foreach( var skin in ninja.SkeletonDataAsset.GetSkeletonData( false ).skins )
            if( skin.name != "0" && skin.name != "default" )
                theme.Add( skin.name );
    }

    /// <summary>
    /// Wraps at both ends: with 4 skins, 0-1 gives 3 and 3+1 gives 0.
    /// </summary>
    void OnCharListSelect( int side )
    {
        var tempIndex = currentIndex;
        currentIndex += side;

        if( currentIndex < 0 ) currentIndex = theme.Count - 1;
        if( currentIndex > theme.Count - 1 ) currentIndex = 0;

        ninja.state.Complete += OnStateComplete;
        ninja.state.SetAnimation( 0, "smoke_" + theme[tempIndex], true );
    }

    void OnStateComplete( Spine.TrackEntry trackEntry )
    {
        ninja.state.Complete -= OnStateComplete;

        ninja.skeleton.SetSkin( theme[currentIndex] );
        ninja.skeleton.SetSlotsToSetupPose();
        ninja.state.SetAnimation( 0, "idle_" + theme[currentIndex], true );

        _theme = theme[currentIndex];
        ApplyTheme.Invoke( theme[currentIndex] );
    }
}
