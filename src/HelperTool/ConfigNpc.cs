/*
 * Holds one NPC's id with its positions and facing directions, and formats them as text. ToString
 * first calls CalString, which appends the formatted lists onto pos and dir before they are
 * printed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HelperTool
{
    public class ConfigNpc
    {
        public int id;
        public List<Vector3> poses = new List<Vector3>();
        public List<float> dirs = new List<float>();

        public string pos = String.Empty;
        public string dir = string.Empty;

        public override string ToString()
        {
            CalString();

            
            return String.Format("id:{0}     位置：{1}\n      方向:{2}\r\n",id,pos,dir);
        }

        private string Vector3ToString(Vector3 vec)
        {
            string result = string.Empty;
            result += vec.x.ToString("f1");
            result += ",";
            result += vec.y.ToString("f1");
            result += ",";
            result += vec.z.ToString("f1");
            return result;
        }

        /// <summary>
        /// Positions become x,y,z with one decimal and are joined by semicolons; directions are
        /// rounded to whole numbers and joined by commas. Example: positions (1,2.5,-3) and (0,0,0)
        /// give 1.0,2.5,-3.0;0.0,0.0,0.0, and directions 90.4 and 180 give 90,180.
        /// </summary>
        public void CalString()
        {
            foreach (Vector3 v3 in poses)
            {
                pos += Vector3ToString(v3);
                pos += ";";
            }
            // Drops the trailing separator; with an empty list the string keeps its previous
            // value.
            if (pos.Length > 0)
            {
                pos = pos.Remove(pos.Length - 1, 1);
            }

            foreach (float f in dirs)
            {
                dir += f.ToString("f0");
                dir += ",";
            }

            if (dir.Length > 0)
            {
                dir = dir.Remove(dir.Length - 1, 1);
            }
        }
    }

   
}
