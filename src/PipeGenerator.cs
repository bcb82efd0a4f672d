/*
 * Spawns pipes at x = 1 with random heights on a fixed interval between StartGenerator and
 * StopGenerator.
 */
using UnityEngine;

public class PipeGenerator : MonoBehaviour
{
    public GameObject PipePrefab;
    public float RespawnTime = 1;
    public float Spread = 1;

    public void StartGenerator()
    {
        // A fixed seed makes every run produce the same height sequence.
        Random.seed = 156;
        InvokeRepeating("GeneratePipe", RespawnTime, RespawnTime);
    }

    public void StopGenerator()
    {
        CancelInvoke("GeneratePipe");
    }

    private void GeneratePipe()
    {
        var pozY = Random.Range(-Spread, Spread);
        Instantiate(PipePrefab, new Vector3(1, pozY, 0), Quaternion.identity);
    }
}
