/*
 * Static helpers shared across the game: type lookup by name, layer setting and name search over a
 * transform hierarchy, platform path prefixes, and pausing or resuming through Unity's global time
 * scale.
 */
using System;
using UnityEngine;
namespace DevelopEngine
{
	public sealed class GlobalDefine
	{
		public const string HOST = "";

        public static System.Type GetType(string typeName)
        {
            return System.Type.GetType(typeName);
        }

        /// <summary>
        /// Only the descendants change layer; obj itself keeps its own. Each child is set before
        /// the recursion reaches that child's own children.
        /// </summary>
        public static void SetLayerWithAllChild(GameObject obj, int layer)
        {
            for (int i = 0; i < obj.transform.childCount; i++)
            {
                var item = obj.transform.GetChild(i).gameObject;
                item.layer = layer;
                SetLayerWithAllChild(item, item.layer);

            }
        }

        public static Transform FindTargetTransform(Transform tran, string targetName)
        {
            // GetComponentsInChildren includes tran itself and skips inactive objects, so the
            // first match in that order wins; null is returned if nothing matches.
            var trans = tran.GetComponentsInChildren<Transform>();

            foreach (var item in trans)
            {
                if (item.name.Equals(targetName))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// android ,apk路径
        /// </summary>
        public static string DataPath = "jar:file://" + Application.dataPath + "!/assets/";

        /// <summary>
        /// data/data/packagename/files/;  android 下的文件存储路径
        /// </summary>
        public static string PersistentDataPath = Application.persistentDataPath + "/";

        /// <summary>
        /// for clock code
        /// </summary>
        public static float TimeScale = 1;

        #region 時鐘游戏公用接口
        /// <summary>
        /// 暂停游戏
        /// </summary>
        public static void PauseGame()
        {
            Time.timeScale = 0;
        }

        /// <summary>
        /// 恢复游戏游戏
        /// </summary>
        public static void PlayGame()
        {
            // Resumes at TimeScale rather than at 1, so setting that field before calling this
            // changes the resumed speed.
            Time.timeScale = TimeScale;
        }
        #endregion







    }
}
