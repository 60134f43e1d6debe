/*
 * Instance finds the T in the scene with FindObjectOfType on first use and caches it. It searches
 * again whenever the cached value is null.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if(instance == null)
            {
                instance = FindObjectOfType<T>();
            }

            return instance;
        }
    }

   

}
