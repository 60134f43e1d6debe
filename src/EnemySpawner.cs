/*
 * Spawns enemies on random strips just outside each edge of a 48 by 36 area: addSpawn of them in
 * Start, then a wave of addSpawn each time a shrinking countdown runs out. When the interval would
 * drop below 0.6 seconds it resets to a longer one and each wave gains one enemy.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    [SerializeField] private GameObject enemyPrefab;

    /// <summary>
    /// Must be static so the respawnTime field initializer can read it; it is also the base
    /// interval of 3 seconds that each wave's interval is derived from.
    /// </summary>
    static float respawnTimeStart = 3;
    float timePassed2 = 0;
    float timePassed = 0;
    float respawnTimeReduction = 0;
    float respawnTime = respawnTimeStart;
    int addSpawn = 1;


    void Start()
    {
        for (int i = 0; i < addSpawn; i++)
        {
            SpawnEnemy();
        }
    }
    void FixedUpdate()
    {
        timePassed += Time.deltaTime;
        respawnTime -= Time.deltaTime;

        if (respawnTime <= 0)
        {
            for (int i = 0; i < addSpawn; i++)
            {
                SpawnEnemy();
            }
            // Each wave cuts 0.3 more seconds, so waves come after 3, 2.7, 2.4 seconds and so on.
            // Once the value falls below 0.6 (for example 3 - 2.7 = 0.3), addSpawn rises to 2 and
            // the interval becomes 3 * 2 * 0.5 = 3 seconds.
            respawnTimeReduction = respawnTimeReduction + 0.3f;
            respawnTime = respawnTimeStart - respawnTimeReduction;
            if(respawnTime < 0.6f){
                respawnTimeReduction = 0;
                addSpawn = addSpawn + 1;
                respawnTime = (respawnTimeStart * addSpawn) * 0.5f;
            }
        }

    }
    void SpawnEnemy()
    {
        float randomValue2 = Random.Range(0f, 10);
        float randomValue3 = Random.Range(0f, 10);
        Vector3 spawnPosition;
        // Half the time the enemy spawns on the top or bottom strip, and half the time on the left
        // or right one.
        if (Random.Range(0f, 10) <= 5)
        {
            if (Random.Range(0f, 10) <= 5)
            {
                spawnPosition = new Vector3(Random.Range(-24f, 24f), Random.Range(16f, 18f), 0);
            }
            else
            {
                spawnPosition = new Vector3(Random.Range(-24f, 24f), Random.Range(-18f, -16f), 0);
            }
        }
        else
        {
            if (Random.Range(0f, 10) <= 5)
            {
                spawnPosition = new Vector3(Random.Range(-24f, -22f), Random.Range(-17f, 17f), 0);
            }
            else
            {
                spawnPosition = new Vector3(Random.Range(22f, 24f), Random.Range(-17f, 17f), 0);
            }
        }

        Instantiate(enemyPrefab, spawnPosition, Quaternion.identity);
    }
}
