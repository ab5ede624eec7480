/*
 * Shows the account's current score, setting it once in Start and then on each ScoreChanged event.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIUpdates : MonoBehaviour
{
    [SerializeField]
    private PlayerAccount account;

    [SerializeField]
    private Text ScoreText;

    // Start is called before the first frame update
    void Start()
    {
        PlayerAccount.ScoreChanged += OnScoreChanged;

        ScoreText.text = account.Score.ToString();
    }

    void OnDestroy()
    {
        // ScoreChanged is static, so the handler is removed to stop calls after this object is
        // destroyed.
        PlayerAccount.ScoreChanged -= OnScoreChanged;
    }

    private void OnScoreChanged(int value)
    {
        ScoreText.text = value.ToString();
    }
}
