/*
 * Caps the frame rate at 60 as soon as the object wakes.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    private void Awake()
    {
        Application.targetFrameRate = 60;
    }
}
