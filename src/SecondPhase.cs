/*
 * Fires boss bullet waves in a repeating top, right, top, left cycle once the first phase has run
 * out. Start reads its timing from the scene's EnemySpawner, and Update fires a wave whenever
 * Time.time passes nextWaveTime. Each wave places one parriable bullet at a random spawner child
 * and unparriable bullets at every other child, all moving the same way. After each left wave
 * there is a pause one first-phase duration long.
 */
using UnityEngine;

public class SecondPhase : MonoBehaviour
{
    [SerializeField] GameObject leftSpawners;
    [SerializeField] GameObject rightSpawners;
    [SerializeField] GameObject topSpawners;
    [SerializeField] GameObject bulletPrefab;
    [SerializeField] GameObject unparriableBulletPrefab;
    [SerializeField] EnemySpawner enemySpawner;
    [SerializeField] GameObject boss;
    public float secondPhaseDuration = 20.0f;
    float timeBetweenWaves;
    float firstWaveTime;
    float nextWaveTime;
    /// <summary>
    /// Next step in the four-wave cycle: 0 is top, 1 is right, 2 is top and 3 is left.
    /// </summary>
    int currentSpawnerInt;
    // Start is called before the first frame update
    void Start()
    {
        enemySpawner = FindFirstObjectByType<EnemySpawner>();
        firstWaveTime = enemySpawner.firstWaveTime;
        // The first wave comes one full first-phase duration after the spawner's first wave time.
        nextWaveTime = firstWaveTime + enemySpawner.firstPhaseDuration;
        // Five intervals fit the phase, so the default 20 seconds gives 4 seconds between waves.
        timeBetweenWaves = secondPhaseDuration / 5;

    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log($"{nextWaveTime},{Time.time}");
        if (Time.time > nextWaveTime)
        {
            switch (currentSpawnerInt)
            {
                case 0:
                    GenerateWave(topSpawners, new Vector3(0,0,-1));
                    currentSpawnerInt++;
                    break;
                case 1:
                    GenerateWave(rightSpawners, new Vector3(-1, 0, 0));
                    currentSpawnerInt++;
                    break;
                case 2:
                    GenerateWave(topSpawners, new Vector3(0, 0, -1));
                    currentSpawnerInt++;
                    break;
                case 3:
                    GenerateWave(leftSpawners, new Vector3(1,0,0));
                    currentSpawnerInt = 0;
                    break;
            }

            // An index of 0 here means the left wave just closed a cycle, so the wait also covers
            // a first-phase duration; with a 10-second first phase it would be 10 + 4 = 14
            // seconds.
            if (currentSpawnerInt != 0)
            {
                nextWaveTime = Time.time + timeBetweenWaves;
            }
            else
            {
                nextWaveTime = Time.time + enemySpawner.firstPhaseDuration + timeBetweenWaves;
            }
        }
    }
    void GenerateWave(GameObject currentContainer, Vector3 direction)
    {
        FindFirstObjectByType<AudioManager>().Play("SgherroShot");
        // The integer Random.Range excludes its maximum, so the index always names an existing
        // child; with no children the loop below spawns nothing.
        int index = Random.Range(0, currentContainer.transform.childCount);

        for (int i = 0; i < currentContainer.transform.childCount; i++)
        {
            var insideObject = currentContainer.transform.GetChild(i).gameObject;
            if (i == index)
            {
               // Only the parriable bullet is given the boss position as its origin.
               var go = Instantiate(bulletPrefab, insideObject.transform.position, Quaternion.identity);
                go.GetComponent<Bullet>().direction = direction;
                go.GetComponent<Bullet>().bulletOrigin = boss.transform.position;

            }
            else{
                var go = Instantiate(unparriableBulletPrefab, insideObject.transform.position, Quaternion.identity);
                go.GetComponent<Bullet>().direction = direction;

            }

        }
    }
}
