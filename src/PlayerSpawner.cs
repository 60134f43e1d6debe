/*
 * Spawns the player prefab at this object's position in Start. Once that instance is destroyed, it
 * waits respawnTimer seconds and spawns another.
 */
using UnityEngine;

public class PlayerSpawner : MonoBehaviour
{
    public GameObject playerPrefab;
    private float respawnTimer;
    private GameObject playerInstance;

    void Start()
    {
        SpawnPlayer();
    }
    void SpawnPlayer()
    {
        // This is reset on every spawn, so each death gets a fresh one-second delay. It only
        // counts down while no player exists.
        respawnTimer = 1f;
        playerInstance = Instantiate(playerPrefab, transform.position, Quaternion.identity);
    }

    void Update()
    {


        if (playerInstance == null)
        {
            respawnTimer -= Time.deltaTime;
            if (respawnTimer <= 0)
            {
                SpawnPlayer();
            }
        }

    }


}
