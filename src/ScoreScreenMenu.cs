/*
 * Fills the results panel with the score, the record and a medal.
 */
using UnityEngine;

public class ScoreScreenMenu : MonoBehaviour
{
    public ScoresController CurrentScore;
    public ScoresController RecordScore;
    public SpriteRenderer Medal;
    public Sprite[] MedalSprites;

    public void SetScores(int scores)
    {
        CurrentScore.SetScores(scores);

        // Medals: 1 to 5 uses sprite 0, 6 to 10 sprite 1, and 11 or more sprite 2; zero leaves the
        // current sprite, and MedalSprites needs three entries.
        if (scores >= 1 && scores <= 5)
        {
            Medal.sprite = MedalSprites[0];
        }
        if (scores > 5 && scores <= 10)
        {
            Medal.sprite = MedalSprites[1];
        }
        if (scores > 10)
        {
            Medal.sprite = MedalSprites[2];
        }
    }

    public void SetRecord(int scores)
    {
        RecordScore.SetScores(scores);
    }
}
