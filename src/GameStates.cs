/*
 * Game phases that components compare state-change notifications against.
 */
using UnityEngine;
using UnityEngine.Events;

public enum GameStates
{
    Login,
    Menu,
    Pause,
    Die,
    Game,
    Restart
}
