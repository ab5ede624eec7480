/*
 * Refreshes a Text with the account's best score and best floor whenever the game state changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreText : MonoBehaviour
{
    [SerializeField]
    private PlayerAccount account;

    [SerializeField]
    private Text text;

    void SetValues(int bestScore, int bestFloor)
    {
        text.text = string.Format("Highscore: {0} \n Best floor: {1}", bestScore, bestFloor);
    }

    void Awake()
    {
        // Subscribed in Awake, so the handler is registered before any Start method in the loaded
        // scene runs.
        GameState.GameStateChanged += OnGameStateChanged;
    }

    void OnDestroy()
    {
        GameState.GameStateChanged -= OnGameStateChanged;
    }

    private void OnGameStateChanged(GameStates state)
    {
        SetValues(account.BestScore, account.BestFloor);
    }

    // Update is called once per frame
    void Update() { }
}
