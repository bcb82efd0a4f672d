/*
 * A click reloads the current scene, where GameController.Start resets the round.
 */
using UnityEngine;

public class RestartButton : MonoBehaviour
{
    private void OnMouseDown()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
}
