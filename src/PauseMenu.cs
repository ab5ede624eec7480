/*
 * Shows the menu object only while the state is Game and hides it on any other state change.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    [SerializeField]
    private GameObject menu;

    // Start is called before the first frame update
    void Start()
    {
        GameState.GameStateChanged += OnGameStateChanged;
    }

    void OnDestroy()
    {
        GameState.GameStateChanged -= OnGameStateChanged;
    }

    private void OnGameStateChanged(GameStates state)
    {
        menu.SetActive(state == GameStates.Game);
    }
}
