using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    public float firstWaveTime; // -> seconds before the first wave
    public float firstPhaseDuration; // -> seconds the first phase lasts
}
