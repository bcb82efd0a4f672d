/*
 * Holds the round's shared static score, record and game-over flag, which the bird, pipes and
 * scrolling read, and moves play from ready screen to score screen. Start resets state and loads
 * the saved record, StartGame begins pipe spawning, and EndGame saves a beaten record and shows
 * results.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public ScoresController MainScores;

    public static int Scores;
    public static int Record;
    public static bool GameStarted;
    public static bool GameOver;

    private void Start()
    {
        Record = PlayerPrefs.GetInt("Record", 0);
        Scores = 0;
        GameOver = false;
        var readyScreen = GameObject.Find("ReadyScreen");
        readyScreen.transform.position = Vector3.zero;
        MainScores.SetVisible(false);
    }

    private void Update()
    {
        // The display is refreshed every frame, so scoring only has to change the static value.
        MainScores.SetScores(Scores);
    }

    public void StartGame()
    {
        GameStarted = true;
        GetComponent<PipeGenerator>().StartGenerator();
        GameObject.Find("Bird").GetComponent<Animator>().SetTrigger("Ready");
        MainScores.SetVisible(true);
        AdsController.HideAds();
    }

    public void EndGame()
    {
        GameOver = true;
        // The record is written only when beaten, so a tie keeps the stored value.
        if (Scores > Record)
        {
            Record = Scores;
            PlayerPrefs.SetInt("Record", Record);
        }
        GetComponent<PipeGenerator>().StopGenerator();
        var scoreScreen = GameObject.FindGameObjectWithTag("ScoreScreen");
        scoreScreen.transform.position = Vector3.zero;
        scoreScreen.GetComponent<Animator>().enabled = true;
        var script = scoreScreen.GetComponent<ScoreScreenMenu>();        
        script.SetScores(Scores);
        script.SetRecord(Record);
        AdsController.ShowAds();
    }
}
