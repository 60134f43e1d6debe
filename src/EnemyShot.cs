/*
 * Adds each frame's time to a timer, and once it reaches fireDelay resets it and spawns the bullet
 * prefab half a unit ahead along this object's rotation.
 */
using UnityEngine;

public class EnemyShot : MonoBehaviour
{
    [SerializeField] private GameObject enemybulletPrefab;

    /// <summary>
    /// Compared with time summed from Time.deltaTime, so it is in seconds: 100 means one shot every
    /// 100 seconds.
    /// </summary>
    private float fireDelay = 100;
    private float cooldownTimer = 0;

    void Start()
    {
    }

    void Update()
    {
        cooldownTimer += Time.deltaTime;

        if (cooldownTimer >= fireDelay)
        {
            Debug.Log("Pew!");
            cooldownTimer = 0;

            Vector3 offset = transform.rotation * new Vector3(0, 0.5f, 0);
            Instantiate(enemybulletPrefab, transform.position + offset, transform.rotation);


        }
    }
}
