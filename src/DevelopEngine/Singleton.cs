/*
 * Plain, non-component singleton: the first Instance access creates T through its parameterless
 * constructor, and later ones return it.
 */
using UnityEngine;

namespace DevelopEngine
{
    public class Singleton<T> where T : Singleton<T>, new()
    {
        private static T mInstance;
        public static T Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new T();
                return mInstance;
            }
        }
    }
}
