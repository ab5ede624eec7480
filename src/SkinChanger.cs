/*
 * Sets a sprite to the current Ninja theme from a name-to-sprite table filled in the inspector,
 * once at init and again on each ApplyTheme. A child SpriteRenderer takes precedence over an Image
 * on this object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkinChanger : MonoBehaviour
{
    [SerializeField] private SkinLine[] skins;

    private SpriteRenderer render;
    private Image image;
    private Dictionary< string, Sprite > skin = new Dictionary< string, Sprite >();

	// Use this for initialization
	void Start ()
    {
		OnInit();
	}

    void OnInit()
    {
        render = GetComponentInChildren< SpriteRenderer >();
        image = GetComponent< Image >();

        foreach( var line in skins )
            skin.Add( line.name, line.sprite );


        Ninja.ApplyTheme += OnThemeApply;
        OnThemeApply( Ninja.CurrentTheme );
    }

    void OnDestroy()
    {
        Ninja.ApplyTheme -= OnThemeApply;
    }

    /// <summary>
    /// A theme missing from the table throws KeyNotFoundException.
    /// </summary>
    void OnThemeApply( string theme )
    {
        if( render != null )
            render.sprite = skin[theme];
        else if( image != null )
            image.sprite = skin[theme];
    }
}
