/*
 * While Space is held, fires at most once every 0.25 seconds from half a unit ahead of the object
 * along its facing. After this component has run for more than 30 seconds, each shot becomes three
 * shrooms instead of one bullet.
 */
using UnityEngine;

public class PlayerShot : MonoBehaviour
{
    [SerializeField] private GameObject bulletPrefab;
    [SerializeField] private GameObject shroomsPrefab;

    private float fireDelay = 0.25f;
    private float cooldownTimer = 0;

    float timeSinceStart = 0;


    float degreesShot = 20f;
    void Start()
    {

    }

    void Update()
    {
        // Both timers keep running while Space is released, so the first press after a pause fires
        // at once.
        cooldownTimer += Time.deltaTime;
        timeSinceStart += Time.deltaTime;
        if (Input.GetKey(KeyCode.Space) && cooldownTimer >= fireDelay)
        {
            Debug.Log("Pew!");
            cooldownTimer = 0;

            Vector3 offset = transform.rotation * new Vector3(0, 0.5f, 0);
            if (timeSinceStart > 30)
            {
                Instantiate(shroomsPrefab, transform.position + offset, transform.rotation);
                // The side shots are turned 20 degrees either way about z from the object's
                // facing, and all three start from the same point.
                Instantiate(shroomsPrefab, transform.position + offset, transform.rotation * Quaternion.Euler(Vector3.forward * degreesShot));
                Instantiate(shroomsPrefab, transform.position + offset, transform.rotation * Quaternion.Euler(Vector3.forward * -degreesShot));
            }
            else
            {
                Instantiate(bulletPrefab, transform.position + offset, transform.rotation);
            }
        }
    }
}
