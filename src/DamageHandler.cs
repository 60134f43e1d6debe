/*
 * Each trigger entry removes one point from a single point of health, and the first Update that
 * sees zero or less destroys the object.
 */
using UnityEngine;

public class DamageHandler : MonoBehaviour
{
    int health = 1;

    void OnTriggerEnter2D()
    {
        health -= 1;
    }

    void Start()
    {

    }

    void Update()
    {
        if (health <= 0)
        {
            Die();
        }
    }

    void Die()
    {
        Destroy(gameObject);
    }
}
