/*
 * Serialized asset holding an array of table rows and an ID-keyed dictionary built from that
 * array. Initialize must run first, because until then mSheet is null and every lookup throws.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DevelopEngine
{
    public class DataForm<T> : ScriptableObject where T : BaseData
    {
        public T[] Datas;

        private Dictionary<int, T> mSheet;

        public void Initialize()
        {
            mSheet = new Dictionary<int, T>();
            for (int i = 0; i < Datas.Length; i++)
            {
                // A duplicate ID keeps the first row. For example, IDs 3,5,3 give a sheet holding
                // 3 and 5, and one error is logged.
                if (!mSheet.ContainsKey(Datas[i].ID))
                { 
                    mSheet.Add(Datas[i].ID, Datas[i]);
                }
                else
                {
                    Debug.LogError("There was a data allready exist with the same ID [" + Datas[i].ID + "].");
                }
            }
        }

        public T this[int ID]
        {
            get 
            {
                T result;
                bool b = mSheet.TryGetValue(ID, out result);
                // A missing ID yields null rather than throwing; Get behaves the same way.
                return b ? result : null; 
            }
        }

        public T Get(int ID)
        {
            T result;
            bool b = mSheet.TryGetValue(ID, out result);
            return b ? result : null;
        }

        public bool TryGetValue(int key, out T val)
        {
            return mSheet.TryGetValue(key, out val);
        }
    }
}
