/*
 * Loads the scene named scene2 on Play and closes the application on Quit.
 */
using UnityEngine;

public class ButtonManager : MonoBehaviour
{
    public void Play()
    {
        Application.LoadLevel("scene2");
    }

    public void Quit()
    {
        Application.Quit();
    }
}
