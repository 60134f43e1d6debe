/*
 * Makes GameManager reachable through Singleton's Instance; its Start and Update do nothing.
 */
using UnityEngine;

public class GameManager : Singleton<GameManager>
{

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
