/*
 * Slides a pipe left at Speed units per second until game over, destroying it past x = -1.
 */
using UnityEngine;

public class Pipe : MonoBehaviour
{
    public float Speed;

    private void Update()
    {
        if (GameController.GameOver)
        {
            enabled = false;
        }

        transform.Translate(-Speed*Time.deltaTime, 0, 0);

        if (transform.position.x < -1)
        {
            Destroy(gameObject);
        }
    }
}
