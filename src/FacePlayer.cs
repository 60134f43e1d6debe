/*
 * Turns this object about z toward the object named Player(Clone), at most rotSpeed degrees per
 * second. It searches by name each frame until that object is found.
 */
using UnityEngine;

public class FacePlayer : MonoBehaviour
{
    private Transform player;
    public float rotSpeed = 90;
    void Start()
    {

    }

    void Update()
    {
        if (player == null)
        {
            GameObject p = GameObject.Find("Player(Clone)");
            if (p != null)
            {
                player = p.transform;
            }
        }

        if (player == null) return;

        Vector3 dif = player.position - transform.position;
        dif.Normalize();

        // Atan2 measures from +x, and subtracting 90 aims the object's local up axis at the
        // player. A player straight above gives 90 - 90 = 0.
        float rotZ = Mathf.Atan2(dif.y, dif.x) * Mathf.Rad2Deg - 90;

        Quaternion targetRot = Quaternion.Euler(0, 0, rotZ);

        transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRot, rotSpeed * Time.deltaTime);
    }
}
