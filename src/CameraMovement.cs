/*
 * Each frame puts this object on the assigned player's x and y at z -10, and logs a message when
 * no player is set.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    [SerializeField] private GameObject player;

    private void Update()
    {
        if (player != null)
        {
            Vector3 camPos = player.transform.position;
            camPos.z = -10f;

            transform.position = camPos;
        }
        else
        {
            Debug.Log("player null");
        }
    }
}
