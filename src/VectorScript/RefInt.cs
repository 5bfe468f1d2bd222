/*
 * Wraps an int in a class so every holder shares one mutable value.
 */
using UnityEngine;

namespace VectorScript
{
    public class RefInt
    {
        public int i;
        public RefInt(int value)
        {
            i = value;
        }
    }
}
