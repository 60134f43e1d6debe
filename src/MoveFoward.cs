/*
 * Each frame moves the object along its local up axis at maxSpeed units per second, scaled by a
 * multiplier chosen from its tag.
 */
using UnityEngine;

public class MoveFoward : MonoBehaviour
{
    public float maxSpeed = 5f;

    private float velocityMultiplier;

    void Start()
    {

    }

    void Update()
    {

        Vector3 pos = transform.position;


        
            // Enemy and any other tag use 1, enemy projectiles use 3 and player projectiles use 5.
            // With maxSpeed 5, a player projectile travels 25 units per second.
            switch (gameObject.tag)
            {
                case "Enemy":
                    velocityMultiplier = 1f;
                break;
                case "EnemyProjectile":
                    velocityMultiplier = 3f;
                break;
                case "PlayerProjectile":
                    velocityMultiplier = 5f;
                break;
                default:
                    velocityMultiplier = 1f;
                break;

            }
            

        Vector3 velocity = new Vector3(0, maxSpeed * Time.deltaTime, 0) * velocityMultiplier;
        // Rotating the velocity by the object's rotation turns its local up direction into a world
        // direction.
        pos += transform.rotation * velocity;
        transform.position = pos;
    }
}
