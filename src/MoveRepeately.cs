/*
 * Scrolls an object left in a loop until the game ends.
 */
using UnityEngine;

public class MoveRepeately : MonoBehaviour
{
    public float Speed;
    public float TileSizeX;

    private Vector3 startPosition;

    private void Start()
    {
        startPosition = transform.position;
    }

    private void Update()
    {
        if (GameController.GameOver)
        {
            enabled = false;
        }
        // The offset wraps within TileSizeX: with Speed 2 and a tile of 3, at 2 s it is 4 mod 3 =
        // 1 unit left of start.
        var offset = Mathf.Repeat(Time.time * Speed, TileSizeX);
        transform.position = new Vector3(startPosition.x - offset,
            transform.position.y, 
            transform.position.z);
    }
}
