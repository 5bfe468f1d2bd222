/*
 * Gives one cached component of type T, found in the scene on first access or else created on a
 * new GameObject named after T. The cache is cleared on application quit, so a later access looks
 * it up again.
 */
using UnityEngine;

namespace DevelopEngine
{
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType(typeof(T)) as T;
                    if (instance == null)
                    {
                        instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    }

                    if (instance == null)
                    {
                        Debug.LogError("Failed to create instance of " + typeof(T).FullName + ".");
                    }
                }

                return instance;
            }
        }

        void OnApplicationQuit()
        {
            if (instance != null)
            {
                instance = null;
            }
        }
    }
}
