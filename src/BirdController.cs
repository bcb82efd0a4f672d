/*
 * Drives the player's bird: Fire1 flaps it upward, its tilt follows vertical velocity each frame,
 * and trigger contacts either end the game through GameController or add to the shared static
 * score.
 */
using UnityEngine;

public class BirdController : MonoBehaviour
{
    public AudioClip FlyClip;
    public AudioClip DieClip;
    public AudioClip HitClip;
    public AudioClip ScoresClip;
    public float JumpForce = 100f;

    private float sinceJump;

    private void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            Wing();
        }

        // Tilt is recomputed from level each frame: rising at 0.1 units/s gives 10 degrees, and
        // 0.26 or more caps at 26 degrees nose-up.
        if (GetComponent<Rigidbody2D>().velocity.y >= 0)
        {
            transform.rotation = Quaternion.RotateTowards(Quaternion.Euler(0, 0, 0),
                Quaternion.Euler(0, 0, 26), GetComponent<Rigidbody2D>().velocity.y * 100);
        }
        else
        {
            // Falling tilts nose-down along the short 90-degree path toward 270: a speed of -1
            // gives 40 degrees and a full dive comes at -2.25, while between -0.05 and 0 the last
            // tilt is kept.
            if (GetComponent<Rigidbody2D>().velocity.y < -0.05)
            {
                transform.rotation = Quaternion.RotateTowards(Quaternion.Euler(0, 0, 0),
                    Quaternion.Euler(0, 0, 270), -GetComponent<Rigidbody2D>().velocity.y * 40);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Obstacle" && !GameController.GameOver)
        {
            Die();
        }
        else
        {
            if (col.gameObject.tag == "Scores")
            {
                // Disabling this trigger keeps one gap from scoring twice.
                col.enabled = false;
                GetScore();
            }
        }
    }

    private void Wing()
    {
        GetComponent<Rigidbody2D>().isKinematic = false;
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        GetComponent<Rigidbody2D>().velocity = Vector2.up * JumpForce;
        AudioSource.PlayClipAtPoint(FlyClip, Camera.main.transform.position);
    }

    private void Die()
    {
        GameObject.Find("_GameController").GetComponent<GameController>().EndGame();
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        // Stops Update, so taps no longer flap the bird and its tilt freezes.
        enabled = false;
        GetComponent<Animator>().SetTrigger("Dead");
        AudioSource.PlayClipAtPoint(DieClip, Camera.main.transform.position);
        AudioSource.PlayClipAtPoint(HitClip, Camera.main.transform.position);
    }

    private void GetScore()
    {
        GameController.Scores++;
        AudioSource.PlayClipAtPoint(ScoresClip, Camera.main.transform.position);
    }
}
