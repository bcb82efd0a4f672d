using UnityEngine;

public class ScoresController : MonoBehaviour
{
    public SpriteRenderer FirstLetter;
    public SpriteRenderer SecondLetter;
    public Sprite[] Numbers;

    public void SetVisible(bool value)
    {
        FirstLetter.enabled = value;
        SecondLetter.enabled = value;
    }

    /// <summary>
    /// Shows the last two digits: 37 and 137 give sprites 3 and 7; Numbers needs ten entries, and a
    /// negative value goes out of range.
    /// </summary>
    public void SetScores(int scores)
    {
        var first = scores/10%10;
        var second = scores%10;
        FirstLetter.sprite = Numbers[first];
        SecondLetter.sprite = Numbers[second];
    }
}
