/*
 * Global game state; every assignment to State raises GameStateChanged, even when the value is
 * unchanged.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class GameState {
    public static UnityAction<GameStates> GameStateChanged = delegate { };

    private static GameStates state;
    public static GameStates State {
        get => state; set {
            state = value;
            GameStateChanged(state);
        }
    }
}
