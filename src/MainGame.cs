/*
 * Sets the global GameState from an enum name string, and switches it to Die when the ninja dies.
 */
using UnityEngine;
using UnityEngine.Events;

public class MainGame : MonoBehaviour {
    void Start() {
        GameState.GameStateChanged += OnGameStateChanged;
        NinjaController.NinjaDied += OnNinjaDie;
    }

    void OnDestroy() {
        GameState.GameStateChanged -= OnGameStateChanged;
        NinjaController.NinjaDied -= OnNinjaDie;
    }

    private void OnNinjaDie() {
        SetGameState("Die");
    }

    private void OnGameStateChanged(GameStates state) {
        switch (state) {
            default:
                break;
        }
    }
    public void SetGameState(string state) {
        // Enum.Parse is case-sensitive here and throws ArgumentException on a name that is not a
        // GameStates member.
        GameState.State = (GameStates)System.Enum.Parse(typeof(GameStates), state);
    }
}
