/*
 * The first Fire1 press starts the game and hides this screen, so later presses don't start it
 * again.
 */
using UnityEngine;

public class ReadyScreen : MonoBehaviour
{

    private void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            GameObject.Find("_GameController").GetComponent<GameController>().StartGame();
            gameObject.SetActive(false);
        }
    }
}
