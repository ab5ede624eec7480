/*
 * Keeps the saved score, best score and best floor in PlayerPrefs, plus a per-run score. Reward
 * pickups and best-floor updates add points to both the saved Score and the run counter. The run
 * counters reset each time the Game state begins.
 */
using UnityEngine;
using UnityEngine.Events;

public class PlayerAccount : MonoBehaviour
{
    public static UnityAction< int > ScoreChanged = a => { };

    private int score;
    private int bestScore;
    private int currentBestFloor;

    public int Score
    {
        get { return PlayerPrefs.GetInt( "Score", 0 ); }
        set
        {
            var oldScore = Score;
            PlayerPrefs.SetInt( "Score", value );
            // ScoreChanged fires only when the stored value actually changed.
            if( oldScore != Score ) ScoreChanged.Invoke( Score );
        }
    }

    public int BestScore { get { return PlayerPrefs.GetInt( "BestScore", 0 ); } set { PlayerPrefs.SetInt( "BestScore", value ); } }
    public int BestFloor { get { return PlayerPrefs.GetInt( "BestFloor", 0 ); } set { PlayerPrefs.SetInt( "BestFloor", value ); } }

    private void Start()
    {
        Level.BestFloorUpdate += OnBestFloorUpdated;
        GameState.GameStateChanged += OnGameStateChanged;
        NinjaController.NinjaCollect += OnRewardCollected;
    }

    private void OnDestroy()
    {
        Level.BestFloorUpdate -= OnBestFloorUpdated;
        GameState.GameStateChanged -= OnGameStateChanged;
        NinjaController.NinjaCollect -= OnRewardCollected;
    }

    void OnRewardCollected( int floor )
    {
        Score++;
        score++;
    }

    void OnGameStateChanged( GameStates state )
    {
        if( state == GameStates.Game )
        {
            score = 0;
            bestScore = 0;
            currentBestFloor = 0;
        }
    }

    void OnBestFloorUpdated( int floor )
    {
        if( floor > currentBestFloor ) { Score++; score++; }
        
        // The best score is compared with the run score, not the saved total: a run of 12 against
        // a best of 10 saves 12.
        if( score > BestScore ) BestScore = score;


        if( floor > BestFloor ) BestFloor = floor;
    }
}
