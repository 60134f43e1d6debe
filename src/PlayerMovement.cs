/*
 * Each frame turns the player to face the direction keys held, using WASD or the arrow keys, and
 * moves it by the Horizontal and Vertical input axes. Facing and movement are computed separately,
 * so facing does not steer motion. Later checks overwrite earlier ones, so the diagonals win over
 * single keys, and D wins over A, W and S when they are held alone.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{

    private float maxSpeed = 10f;
    void Start()
    {

    }

    void Update()
    {
        Vector3 pos = transform.position;
        Quaternion dir = transform.rotation;
        // With no direction key held, dir stays the current rotation, so the player keeps its last
        // facing.
        float z = dir.eulerAngles.z;

        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
        {
            z = 0;
            dir = Quaternion.Euler(new Vector3(0, 0, z));
        }
        if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
        {
            z = 180;
            dir = Quaternion.Euler(new Vector3(0, 0, z));
        }
        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
        {
            z = 90;
            dir = Quaternion.Euler(new Vector3(0, 0, z));
        }
        if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {
            z = -90;
            dir = Quaternion.Euler(new Vector3(0, 0, z));
        }

        // && binds tighter than ||, so a pair only counts within one key set. D with UpArrow
        // matches no diagonal and keeps the -90 set above.
        if (Input.GetKey(KeyCode.D) && Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.RightArrow) && Input.GetKey(KeyCode.UpArrow))
        {
            z = -45;
            dir = Quaternion.Euler(new Vector3(0, 0, z));
        }
        if (Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.LeftArrow) && Input.GetKey(KeyCode.UpArrow))
        {
            z = 45;
            dir = Quaternion.Euler(new Vector3(0, 0, z));
        }
        if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow) && Input.GetKey(KeyCode.DownArrow))
        {
            // Down diagonals face 135 degrees either way, along the diagonal the player moves in.
            z = -135;
            dir = Quaternion.Euler(new Vector3(0, 0, z));
        }
        if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow) && Input.GetKey(KeyCode.DownArrow))
        {
            z = 135;
            dir = Quaternion.Euler(new Vector3(0, 0, z));
        }




        // Axis values range from -1 to 1 on each axis, so a diagonal moves about 1.41 times
        // maxSpeed, which is roughly 14 units per second.
        pos.x += Input.GetAxis("Horizontal") * maxSpeed * Time.deltaTime;
        pos.y += Input.GetAxis("Vertical") * maxSpeed * Time.deltaTime;

        transform.position = pos;
        transform.rotation = dir;


    }
}
