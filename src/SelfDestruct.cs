/*
 * Destroys the object when a countdown runs out. The countdown is set in Start from the tag: 1
 * second for enemies, 1.5 seconds for enemy projectiles, 5 seconds for player projectiles and 1
 * second for anything else.
 */
using UnityEngine;

public class SelfDestruct : MonoBehaviour
{
    public float timer;
    void Start()
    {
        // This overwrites any timer value set in the Inspector.
        switch (gameObject.tag)
        {
            case "Enemy":
                timer = 1f;
                break;
            case "EnemyProjectile":
                timer = 1.5f;
                break;
            case "PlayerProjectile":
                timer = 5f;
                break;
            default:
                timer = 1f;
                break;

        }
    }

    void Update()
    {
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            Destroy(gameObject);
        }
    }
}
