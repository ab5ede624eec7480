/*
 * Shows and hides UI screens by playing legacy Animation clips forward or in reverse. Screens are
 * found by GameObject name in a dictionary filled at Start from the serialized animations, so each
 * object's name must match a key used below. Some transitions also switch button interactivity on
 * a screen. ShowMainMenu activates the Game object and asks its MainGame to enter the Menu state.
 * Entering the Die game state opens the death screen.
 */
using System.Collections.Generic;
using UnityEngine;


public class MenuNavigation : MonoBehaviour
{
    [SerializeField] private Animation[] animations;
    [SerializeField] private Transform Game;

    /// <summary>
    /// Add throws on a duplicate object name, and indexing a missing name throws
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<string, Animation> screen = new Dictionary<string, Animation>();


    // Use this for initialization
    void Start()
    {
        // OnInit must come first because every Show and Hide call reads the dictionary it fills.
        OnInit();
        ShowLoginScreen();
        GameState.GameStateChanged += OnGameStateChanged;
    }

    void OnDestroy()
    {
        GameState.GameStateChanged -= OnGameStateChanged;
    }

    private void OnGameStateChanged( GameStates state )
    {
        if( state == GameStates.Die )
        {
            ShowDieScreen();
        }
    }

    /// <summary>
    /// Only active Buttons are found, since GetComponentsInChildren skips inactive objects by
    /// default.
    /// </summary>
    void UnlockButtons( Transform screen, bool unlock )
    {
        var btns = screen.GetComponentsInChildren<UnityEngine.UI.Button>();
        foreach( var btn in btns ) btn.interactable = unlock;
    }

    public void ShowDieScreen() { Play( screen["DieScreen"], "ShowDieScreen" ); }
    /// <summary>
    /// Each Hide reuses its Show clip and runs it backward through Back, so one clip defines both
    /// transitions.
    /// </summary>
    public void HideDieScreen() { Back( screen["DieScreen"], "ShowDieScreen" ); }


    public void ShowLoginScreen() { Play( screen["LoginScreen"], "ShowLoginScreen" ); }
    public void HideLoginScreen() { Back( screen["LoginScreen"], "ShowLoginScreen" ); }

    public void ShowCharSelectScreen() { Play( screen["CharSelect"], "ShowCharSelect" ); }
    public void HideCharSelectScreen() { Back( screen["CharSelect"], "ShowCharSelect" ); }

    public void ShowLangListScreen() { Play( screen["LangListScreen"], "ShowLangList" ); }
    public void HideLangListScreen() { Back( screen["LangListScreen"], "ShowLangList" ); }

    public void ShowGuiScreen() { Play( screen["GuiScreen"], "ShowGuiScreen" ); }
    public void HideGuiScreen() { Back( screen["GuiScreen"], "ShowGuiScreen" ); }

    /// <summary>
    /// The GUI buttons stay non-interactable while the pause screen is up and are re-enabled when
    /// it hides.
    /// </summary>
    public void ShowPauseScreen() { Play( screen["PauseScreen"], "ShowPauseScreen" ); UnlockButtons( screen["GuiScreen"].transform, false ); }
    public void HidePauseScreen() { Back( screen["PauseScreen"], "ShowPauseScreen" ); UnlockButtons( screen["GuiScreen"].transform, true ); }

    public void ShowMainMenu() { Game.gameObject.SetActive( true ); Play( screen["MainMenuScreen"], "ShowMainMenu" ); Game.GetComponent<MainGame>().SetGameState( "Menu" ); }
    public void HideMainMenu() { Back( screen["MainMenuScreen"], "ShowMainMenu" ); }

    public void SwipMainMenu() { Play( screen["MainMenuScreen"], "SwipMainMenu" ); }
    public void RollbackMainMenu() { Back( screen["MainMenuScreen"], "SwipMainMenu" ); }

    public void BackMainMenu() { Play( screen["MainMenuScreen"], "ShowBackgrounded" ); UnlockButtons( screen["MainMenuScreen"].transform, false ); }
    public void ForwardMainMenu() { Back( screen["MainMenuScreen"], "ShowBackgrounded" ); UnlockButtons( screen["MainMenuScreen"].transform, true ); }

    public void ShowSettingsScreen() { Play( screen["SettingsScreen"], "ShowSettingsScreen" ); }
    public void HideSettingsScreen() { Back( screen["SettingsScreen"], "ShowSettingsScreen" ); }

    public void DownSettingsScreen() { Play( screen["SettingsScreen"], "DownSettingsScreen" ); UnlockButtons( screen["SettingsScreen"].transform, false ); }
    public void UpSettingsScreen() { Back( screen["SettingsScreen"], "DownSettingsScreen" ); UnlockButtons( screen["SettingsScreen"].transform, true ); }


    void OnInit()
    {
        foreach( var a in animations )
            screen.Add( a.gameObject.name, a );
    }

    /// <summary>
    /// Activates the screen if needed and restores speed 1 to a clip that Back left at -1.
    /// </summary>
    private void Play( Animation anim, string clipName )
    {
        if( !anim.gameObject.activeSelf ) anim.gameObject.SetActive( true );

        if( anim[clipName].speed < 0 ) anim[clipName].speed = 1f;
        anim.Play( clipName );
    }

    /// <summary>
    /// Jumps to the clip's end and plays at speed -1, so a 0.5 s clip runs from 0.5 down to 0; the
    /// object stays active.
    /// </summary>
    void Back( Animation anim, string clipName )
    {
        anim[clipName].speed = -1f;
        anim[clipName].time = anim[clipName].length;
        anim.Play( clipName );
    }
}
